/*
 * Builds enemy, simple-enemy and boss scripts with their parts, feeds them touches, stays and
 * trigger messages, and steps frames while reading hit points, animator parameters, positions and
 * spawned clones. The builders fill public fields by reflection, so one test body serves several
 * script types. Clones are found by their (Clone) names, and several tests clear
 * ivent.IsEventRunning first, since the scripts are expected to stay idle while it is up.
 */
using System;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
	/// <summary>
	/// Fields the script lacks are skipped; target gets the player, body the enemy itself and
	/// puu_hell a prefab.
	/// </summary>
	static GameObject Enemy(Type script, GameObject player)
	{
		GameObject enemy = Make("enemy", "enemy");
		enemy.AddComponent<Collider>();
		enemy.AddComponent<Animator>();
		enemy.AddComponent<Renderer>();
		enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<Animation>();
		Component c = enemy.AddComponent(script);
		foreach (string field in new[] { "target", "body", "puu_hell" })
		{
			var f = script.GetField(field);
			if (f != null) f.SetValue(c, field == "target" ? player : field == "body" ? enemy : Engine.Prefab("puu_hell"));
		}
		return enemy;
	}

	[Theory]
	[InlineData(typeof(enemy01_anim), "run")]
	[InlineData(typeof(enemy02_anim), "GUN")]
	public void FourBallsKnockTheEnemyDownAndTheFifthKillsItLeavingItsEffectTwoUnitsUp(Type script, string chase)
	{
		GameObject player = Player(10), enemy = Enemy(script, player);
		Animator anim = enemy.GetComponent<Animator>();
		Engine.Step();
		enemy.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		Assert.True(anim.GetBool(chase));
		// Two balls per round lower enemyHP by only one, from 5 to 4 after round one, and 61
		// frames end each knock-down; the fifth ball sets deth and leaves the clone 2 units above
		// the spot where the enemy stood.
		for (int hit = 1; hit <= 4; hit++)
		{
			Engine.Touch(enemy, Ball());
			Assert.True(anim.GetBool("down"));
			Assert.Equal(Color.red, enemy.renderer.material.color);
			Engine.Touch(enemy, Ball());
			Assert.Equal(5 - hit, (int)script.GetField("enemyHP").GetValue(enemy.GetComponent(script)));
			Engine.Step(61);
		}
		Assert.Equal(Color.white, enemy.renderer.material.color);
		Vector3 at = enemy.transform.position;
		Engine.Touch(enemy, Ball());
		Assert.True(anim.GetBool("deth"));
		Engine.Step();
		Assert.True(enemy == null);
		Assert.Equal(at + new Vector3(0, 2, 0), GameObject.Find("puu_hell(Clone)").transform.position);
	}

	[Fact]
	public void TheEnemyWandersThenTurnsToThePlayerInItsTrigger()
	{
		GameObject player = Player(10), enemy = Enemy(typeof(enemy01_anim), player);
		// Wandering puts the enemy 3 units out after 60 frames and in its wolk state 130 frames
		// later.
		Engine.Step(60);
		Assert.Equal(3, enemy.transform.position.magnitude, 1);
		Engine.Step(130);
		Assert.True(enemy.GetComponent<Animator>().GetBool("wolk"));
		Engine.Step(430);
		enemy.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		Engine.Step();
		Vector3 at = enemy.transform.position;
		Engine.Step(60);
		Assert.Equal(at, enemy.transform.position);
		Vector3 toPlayer = player.transform.position - at;
		// y is zeroed so that only the level heading counts, which means the enemy's forward must
		// be level too.
		toPlayer.y = 0;
		Assert.InRange((enemy.transform.forward - toPlayer.normalized).magnitude, 0, 0.01f);
	}

	[Theory]
	[InlineData(typeof(enemy_anim03))]
	[InlineData(typeof(enemy02_anim_hed_hit))]
	public void TheHitZoneOwnsTheHpAndRemovesItsTargetAfterTheLastHit(Type script)
	{
		GameObject player = Player(10), enemy = Enemy(script, player);
		// A scene object named puu_hell, placed far below; the clone found later is a different
		// object.
		Make("puu_hell", null, 0, -50, 0);
		GameObject zone = Make("head", null, 0, 1.5f, 0);
		zone.AddComponent<Collider>().isTrigger = true;
		hed_hit head = zone.AddComponent<hed_hit>();
		head.target = enemy;
		head.enemy = enemy;
		head.body = enemy;
		Engine.Step();
		// Balls hit the zone, which keeps its own enemyHP, puts the enemy in state 4 or down, and
		// sees the ball gone 61 frames later.
		for (int hit = 1; hit <= 4; hit++)
		{
			GameObject ball = Ball();
			Engine.Touch(zone, ball);
			Assert.Equal(5 - hit, head.enemyHP);
			if (script == typeof(enemy_anim03)) Assert.Equal(4, enemy.GetComponent<enemy_anim03>().zyoutai);
			else Assert.True(enemy.GetComponent<Animator>().GetBool("down"));
			Engine.Step(61);
			Assert.True(ball == null);
		}
		Engine.Touch(zone, Ball());
		// The fifth ball removes the enemy on frame 50 or 51, and the clone appears at the zone's
		// position, (0, 1.5, 0).
		Engine.Step(49);
		Assert.True(enemy != null);
		Engine.Step(2);
		Assert.True(enemy == null);
		Assert.Equal(new Vector3(0, 1.5f, 0), GameObject.Find("puu_hell(Clone)").transform.position);
	}

	[Fact]
	public void TheThirdEnemyJumpsWithJFlagAndFiresEvery180FramesWithGFlag()
	{
		GameObject player = Player(10), enemy = Enemy(typeof(enemy_anim03), player);
		enemy_anim03 e = enemy.GetComponent<enemy_anim03>();
		e.J_flag = e.G_flag = e.R_flag = true;
		e.jump_pwer = 12;
		e.hatu = enemy;
		e.bulletPrefab = Engine.Prefab("bullet");
		e.bulletPrefab.AddComponent<Rigidbody>();
		ivent.IsEventRunning = false;
		// 61 frames give an upward speed of 12 and state 3; landing with the player in range gives
		// state 6, and the first bullet leaves on frame 181.
		Engine.Step(61);
		Assert.Equal(12, enemy.rigidbody.velocity.y);
		Assert.Equal(3, e.zyoutai);
		Engine.Touch(enemy, Make("floor", "floor"));
		Engine.Stay(enemy, player);
		Assert.Equal(6, e.zyoutai);
		Engine.Step(180);
		Assert.Null(GameObject.Find("bullet(Clone)"));
		Engine.Step();
		Assert.Equal(new Vector3(50, 0, 0), GameObject.Find("bullet(Clone)").rigidbody.velocity);
	}
}

public class SimpleEnemyTests : GameTest
{
	/// <summary>
	/// Counts live objects with exactly this name.
	/// </summary>
	static int Count(string name)
	{
		return System.Linq.Enumerable.Count(Engine.Objects, g => g.name == name);
	}

	[Fact]
	public void SimpleEnemiesTurnToThePlayerWanderAndPatrolOutsideEvents()
	{
		GameObject player = Player(10);
		tuiseki turner = Make<tuiseki>("tuiseki");
		turner.target = player;
		randomwalk walker = Make<randomwalk>("randomwalk");
		genemy patrol = Make<genemy>("genemy");
		// Nothing moves while the event flag is up; once it drops, 60 frames put the walker 3
		// units out and the patrol at z 6, where it is again 480 frames later.
		Engine.Step(60);
		Assert.Equal(Vector3.zero, walker.transform.position);
		Assert.Equal(Vector3.zero, patrol.transform.position);
		ivent.IsEventRunning = false;
		Engine.Step(60);
		Assert.Equal(3, walker.transform.position.magnitude, 2);
		Assert.Equal(6, patrol.transform.position.z, 2);
		Engine.Step(480);
		Assert.Equal(6, patrol.transform.position.z, 1);
		turner.gameObject.AddComponent<Collider>().isTrigger = true;
		// A trigger touch from the player turns the turner to face +x within one frame.
		Engine.Touch(turner.gameObject, player);
		Engine.Step();
		Assert.InRange((turner.transform.forward - Vector3.right).magnitude, 0, 0.001f);
	}

	[Fact]
	public void AttackFiresAtOnceThenEveryTwoSecondsUntilThePlayerLeavesOrAnEventStarts()
	{
		GameObject player = Player(10);
		GameObject zone = Make("attack");
		zone.AddComponent<Collider>().isTrigger = true;
		attack gun = zone.AddComponent<attack>();
		gun.target = player;
		gun.hatu = zone;
		gun.prefab = Engine.Prefab("bullet");
		gun.prefab.AddComponent<Rigidbody>();
		ivent.IsEventRunning = false;
		// Entry fires at once at 200 along +x, and again on frame 121, two seconds at 60 frames a
		// second; leaving stops fire, re-entry fires at once, and an event stops it.
		Engine.Touch(zone, player);
		Assert.Equal(1, Count("bullet(Clone)"));
		Assert.Equal(new Vector3(200, 0, 0), GameObject.Find("bullet(Clone)").rigidbody.velocity);
		Engine.Step(120);
		Assert.Equal(1, Count("bullet(Clone)"));
		Engine.Step();
		Assert.Equal(2, Count("bullet(Clone)"));
		Engine.Leave(zone, player);
		Engine.Step(240);
		Assert.Equal(2, Count("bullet(Clone)"));
		Engine.Touch(zone, player);
		Assert.Equal(3, Count("bullet(Clone)"));
		ivent.IsEventRunning = true;
		Engine.Step(240);
		Assert.Equal(3, Count("bullet(Clone)"));
	}

	[Fact]
	public void HeadRemovesItsTargetDesheSoundsAndIsPushedBackAndHitpointDiesAtTheFifthBall()
	{
		GameObject player = Player(10);
		head zone = Make<head>("head");
		zone.gameObject.AddComponent<Collider>().isTrigger = true;
		zone.target = Make("target");
		GameObject shooter = Make("deshe", null, 0, 0, 5);
		shooter.AddComponent<Collider>();
		shooter.AddComponent<deshe>();
		hitpoint tough = Make<hitpoint>("hitpoint");
		GameObject ball = Make("ball", "ball");
		ball.AddComponent<Collider>();
		Engine.Step();
		Assert.True(zone.target != null);
		// The target is removed a frame after the player touches the zone.
		Engine.Touch(zone.gameObject, player);
		Engine.Step();
		Assert.True(zone.target == null);
		Engine.Touch(shooter, player);
		Assert.True(SEplayr.enemy);
		GameObject wall = Make("wall", "mato", 0, 0, 6);
		wall.AddComponent<Collider>();
		// A mato-tagged object pushes the shooter back from z 5 to 3.
		Engine.Touch(shooter, wall);
		Assert.Equal(3, shooter.transform.position.z);
		// The same ball touches four times, so touches count, not balls; the fifth touch removes
		// hitpoint within two frames.
		for (int i = 0; i < 4; i++) Engine.Touch(tough.gameObject, ball);
		Engine.Step();
		Assert.True(tough != null);
		Engine.Touch(tough.gameObject, ball);
		Engine.Step(2);
		Assert.True(tough == null);
	}
}

public class BossTests : GameTest
{
	/// <summary>
	/// Unlike Enemy, the GetField results are used without a null check, so every boss script must
	/// declare public body, text and kabe fields.
	/// </summary>
	static GameObject Boss(System.Type script, GameObject player, GameObject text)
	{
		GameObject boss = Make("boss", "enemy");
		foreach (System.Type part in new[] { typeof(Collider), typeof(Animator), typeof(Animation), typeof(Renderer), typeof(Rigidbody), typeof(ParticleSystem) })
			boss.AddComponent(part);
		Component c = boss.AddComponent(script);
		script.GetField("body").SetValue(c, boss);
		script.GetField("text").SetValue(c, text);
		script.GetField("kabe").SetValue(c, Make("kabe"));
		return boss;
	}

	[Fact]
	public void JumpingBossJumpsChasesGuardsAndItsLastHitRemovesKabeAndStartsItsText()
	{
		GameObject player = Player(10);
		text_ivent04 text = Dialogue<text_ivent04>(player);
		GameObject boss = Boss(typeof(Boss_01_02), player, text.gameObject);
		text.enemy = boss;
		Boss_01_02 b = boss.GetComponent<Boss_01_02>();
		b.jump_pwer = 10;
		ivent.IsEventRunning = false;
		// 61 frames give an upward speed of 10 and animator zyoutai 3; landing with the player in
		// range gives state 2.
		Engine.Step(61);
		Assert.Equal(10, boss.rigidbody.velocity.y);
		Assert.Equal(3, boss.GetComponent<Animator>().GetInteger("zyoutai"));
		Engine.Touch(boss, Make("floor", "floor"));
		Engine.Stay(boss, player);
		Assert.Equal(2, b.zyoutai);
		GameObject kabe = b.kabe;
		// Balls one to four give state 4 and lower enemyHP from 5; the fifth gives animator state
		// 5, kabe goes on frame 30 or 31, and R_flag, the text's flag and the lock come up.
		for (int hit = 1; hit <= 4; hit++)
		{
			Engine.Touch(boss, Ball());
			Assert.Equal(4, b.zyoutai);
			Assert.Equal(5 - hit, b.enemyHP);
			Engine.Step(61);
		}
		Engine.Touch(boss, Ball());
		Assert.Equal(5, boss.GetComponent<Animator>().GetInteger("zyoutai"));
		Engine.Step(29);
		Assert.True(kabe != null);
		Engine.Step(2);
		Assert.True(kabe == null);
		Assert.True(b.R_flag && text.flag && ivent.IsEventRunning);
	}

	[Fact]
	public void FinalBossWalksItsPointsAlternatesAShotAndAChargeAndFallsOnTheFifthHit()
	{
		Engine.Step(600);
		GameObject player = Player(10);
		// Waypoints on the edges of an 8 by 8 square around the origin, plus pointx at (8, 0, 8)
		// outside it.
		float[,] at = { { -4, 4 }, { 0, 4 }, { 4, 4 }, { 4, 0 }, { 4, -4 }, { -4, -4 } };
		for (int i = 0; i < 6; i++) Make("point" + i, null, at[i, 0], 0, at[i, 1]);
		Make("pointx", null, 8, 0, 8);
		Boss_ivent text = Dialogue<Boss_ivent>(player);
		GameObject boss = Boss(typeof(Boss03), player, text.gameObject);
		text.enemy = boss;
		Boss03 b = boss.GetComponent<Boss03>();
		b.fFormat_R_speed = 6;
		b.partical = b.hatu = boss;
		b.bulletPrefab = Engine.Prefab("bullet");
		b.bulletPrefab.AddComponent<Rigidbody>();
		ivent.IsEventRunning = false;
		Engine.Step();
		int arrivals = 0;
		GameObject last = b.gBoss_point;
		// Steps up to 3000 frames a call with the player kept in range, counting each change of
		// gBoss_point as an arrival; arrivals is shared across calls, so walk(3) after walk(1)
		// waits for two more, and a boss that never arrives fails the test instead of hanging it.
		System.Action<int> walk = n =>
		{
			for (int frame = 0; frame < 3000 && arrivals < n; frame++)
			{
				Engine.Stay(boss, player);
				Engine.Step();
				if (b.gBoss_point != last) { arrivals++; last = b.gBoss_point; }
			}
		};
		walk(1);
		// The first arrival targets point2; the fourth brings the shot, its sound and the
		// particles, and the eighth brings the charge to pointx at R_speed 80.
		Assert.Equal("point2", b.gBoss_point.name);
		walk(3);
		Assert.False(SEplayr.Boss_shot);
		walk(4);
		Assert.True(SEplayr.Boss_shot && boss.particleSystem.isPlaying);
		Assert.NotNull(GameObject.Find("bullet(Clone)"));
		walk(8);
		Assert.Equal("pointx", b.gBoss_point.name);
		Assert.Equal(80, b.R_speed);
		Assert.True(SEplayr.Boss_atack);
		GameObject kabe = b.kabe;
		// Five balls, 61 frames apart, should destroy kabe and raise R_flag and the text's flag.
		for (int hit = 1; hit <= 5; hit++)
		{
			Engine.Touch(boss, Ball());
			Engine.Step(61);
		}
		Assert.True(kabe == null && b.R_flag && text.flag);
	}
}
