/*
 * Tests the throwing and pickup loop. It covers PoopThrower's gauge and delayed throw, the
 * projectile and the pickup it leaves where it lands, and the Z shot. It also covers gauge and
 * life refills, item drops on a frame timer, and the particle trigger on items.
 */
using UnityEngine;
using Xunit;

public class ThrowingTests : GameTest
{
	[Fact]
	public void ReleaseThrowsAProjectileAfterAThirdOfASecondForTwentyOfTheGauge()
	{
		Stage01 stage = Stage();
		PoopThrower thrower = stage.Hatu.GetComponent<PoopThrower>();
		Engine.MousePosition(400, 300);
		Click();
		Engine.Step(17);
		Assert.Null(GameObject.Find("puu(Clone)"));
		// After Click's release frame, 17 frames bring no throw and the 18th spawns puu(Clone),
		// taking 20 from the gauge, 200 to 180.
		Engine.Step();
		Assert.NotNull(GameObject.Find("puu(Clone)"));
		Assert.Equal(180, thrower.NOW_gerge);
		Engine.Step();
		Assert.Equal(1, Played("SEpuu"));
		// The next frame plays SEpuu, and the bar height reads 90 for a gauge of 180.
		Assert.Equal(90, thrower.unnko.pixelInset.height);
	}

	[Fact]
	public void AnEmptyGaugeThrowsNothingAndARefillStopsAtTheMaximum()
	{
		Stage01 stage = Stage();
		PoopThrower thrower = stage.Hatu.GetComponent<PoopThrower>();
		thrower.NOW_gerge = 0;
		Click();
		Engine.Step(30);
		Assert.Null(GameObject.Find("puu(Clone)"));
		thrower.Puu_Hell(150);
		Assert.Equal(150, thrower.NOW_gerge);
		thrower.Puu_Hell(150);
		// Puu_Hell adds to the gauge up to 200: 0+150 gives 150, and 150+150 would be 300, so it
		// stops at 200.
		Assert.Equal(200, thrower.NOW_gerge);
	}

	[Fact]
	public void TheThrowerFacesTheMouseAndTheBarHidesDuringEvents()
	{
		Stage01 stage = Stage();
		PoopThrower thrower = stage.Hatu.GetComponent<PoopThrower>();
		Engine.MousePosition(800, 300);
		// A mouse at the right edge turns the player to an x angle of 270 and a y angle between 45
		// and 90 within 31 frames. Outside events the bar shows unnko_nai.
		Engine.Step(31);
		Vector3 facing = stage.Player.transform.eulerAngles;
		Assert.Equal(270, facing.x, 2);
		Assert.InRange(facing.y, 45, 90);
		Assert.Equal("unnko_nai", thrower.unnko.texture.name);
		ivent.IsEventRunning = true;
		Engine.Step();
		Assert.Null(thrower.unnko.texture);
		Assert.Null(thrower.unnko_soto.texture);
	}

	[Fact]
	public void ALandedProjectileLeavesAPickupHalfAUnitLowerAndVanishes()
	{
		Stage01 stage = Stage();
		GameObject shot = (GameObject)Object.Instantiate(stage.Projectile, new Vector3(1, 2, 3), Quaternion.identity);
		Engine.Step();
		// A new projectile gets velocity (0,5,8) on its first frame. Landing replaces it with a
		// zun_puu pickup half a unit lower, at (1,1.5,3).
		Assert.Equal(new Vector3(0, 5, 8), shot.rigidbody.velocity);
		Engine.Touch(shot, stage.Floor);
		Engine.Step();
		Assert.True(shot == null);
		GameObject pickup = GameObject.Find("zun_puu(Clone)");
		Assert.Equal(new Vector3(1, 1.5f, 3), pickup.transform.position);
		Assert.Equal(1, Played("SEpotya"));
	}

	[Fact]
	public void ZFiresAShotAwayFromThePlayer()
	{
		Stage01 stage = Stage();
		Hold(KeyCode.Z, 1);
		GameObject shot = GameObject.Find("kuso(Clone)");
		// With the player still at the origin, the Z shot's velocity is (0,1,20).
		Assert.Equal(new Vector3(0, 1, 20), shot.rigidbody.velocity);
	}

	[Fact]
	public void PickupsRefillTheGaugeAndAddALife()
	{
		Stage01 stage = Stage();
		PoopThrower thrower = stage.Hatu.GetComponent<PoopThrower>();
		thrower.NOW_gerge = 100;
		Engine.Touch(stage.ZunPuu, stage.Player);
		// The pickup adds 20 (100 to 120), the enemy's puu_hell drop adds 50 (to 170), and the
		// banana raises lives from 2 to 3. All three are removed on the next frame.
		Assert.Equal(120, thrower.NOW_gerge);
		Assert.True(stage.ZunPuu.particleSystem.isPlaying);
		GameObject heal = (GameObject)Object.Instantiate(stage.Enemy.GetComponent<enemy01_anim>().puu_hell, Vector3.zero, Quaternion.identity);
		Engine.Touch(heal, stage.Player);
		Assert.Equal(170, thrower.NOW_gerge);
		life lives = stage.Lives.GetComponent<life>();
		lives.fv = 2;
		GameObject banana = Make("hell");
		banana.AddComponent<hell>();
		Engine.Step();
		Engine.Touch(banana, stage.Player);
		Assert.Equal(3, lives.fv);
		Engine.Step();
		Assert.True(stage.ZunPuu == null && heal == null && banana == null);
	}

	[Fact]
	public void ANewItemDropsEvery1800FramesOutsideEventsAndPause()
	{
		drow_item dropper = Make<drow_item>("dropper");
		dropper.gItem = Engine.Prefab("item");
		ivent.IsEventRunning = false;
		// 1799 frames drop nothing, and ten paused frames do not count, so the drop comes on the
		// next unpaused frame. While an event runs the counter stays at 0.
		Engine.Step(1799);
		Assert.Null(GameObject.Find("item(Clone)"));
		ivent.pouse = true;
		Engine.Step(10);
		ivent.pouse = false;
		Engine.Step();
		Assert.NotNull(GameObject.Find("item(Clone)"));
		ivent.IsEventRunning = true;
		Engine.Step(1800);
		Assert.Equal(0, dropper.iTimer);
	}

	[Fact]
	public void AnItemContactStartsTheParticles()
	{
		item_get getter = Make<item_get>("getter");
		getter.particle = Make("particle");
		getter.particle.AddComponent<ParticleSystem>();
		Engine.Touch(getter.gameObject, Make("other"));
		Assert.False(getter.test);
		// An untagged touch leaves test false; only an object tagged item starts the particles.
		Engine.Touch(getter.gameObject, Make("item", "item"));
		Assert.True(getter.particle.particleSystem.isPlaying);
	}
}
