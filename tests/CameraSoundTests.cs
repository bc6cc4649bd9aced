/*
 * Steps a built stage through the Engine helpers and checks what the camera rig, the see-through
 * trigger and the sound scripts leave behind. Static flags such as ivent.IsEventRunning and
 * SEplayr's fields are set directly by the tests and read by the scripts on later frames.
 */
using UnityEngine;
using Xunit;

public class CameraSoundTests : GameTest
{
	[Fact]
	public void CameraFollowsKameraitiLooksTowardThePlayerTiltsNearTheEdgesAndZooms()
	{
		Stage01 stage = Stage();
		Transform rig = stage.Rig.transform, camera = stage.Camera.transform;
		stage.Kameraiti.transform.position = new Vector3(0, 4, -9);
		Engine.Step(2);
		Assert.Equal(new Vector3(0, 4, -9), rig.position);
		Assert.Equal(0, rig.eulerAngles.x, 3);
		// The expected pitches fit one degree a frame each way: ten frames at y 500 take 0 to 350,
		// then five at y 50 bring it to 355.
		Engine.MousePosition(400, 500);
		Engine.Step(10);
		Assert.Equal(350, rig.eulerAngles.x, 2);
		Assert.Equal(4 - 0.01f, rig.position.y, 4);
		Engine.MousePosition(400, 50);
		Engine.Step(5);
		Assert.Equal(355, rig.eulerAngles.x, 2);
		Engine.MousePosition(400, 300);
		// One scroll notch should put the rig exactly one unit along its own forward from the
		// follow point.
		Engine.Scroll(1);
		Engine.Step();
		Assert.InRange((new Vector3(0, 4, -9) + rig.forward - rig.position).magnitude, 0, 0.001f);
		Engine.Scroll(0);
		Hold(KeyCode.Q, 1);
		Assert.Equal(new Vector3(0, 4, -9), rig.position);
		Vector3 look = (stage.Player.transform.position + new Vector3(0, 2, 0) - camera.position).normalized;
		// The camera should keep 90 percent of the rig's angular offset from the player's head, 2
		// units above its origin: a rig 20 degrees off gives a camera 18 degrees off.
		Assert.Equal(0.9 * Angle(rig.forward, look), Angle(camera.forward, look), 1);
	}

	static double Angle(Vector3 a, Vector3 b)
	{
		return System.Math.Acos(Vector3.Dot(a.normalized, b.normalized)) * 180 / System.Math.PI;
	}

	[Fact]
	public void CameraStaysStillDuringEvents()
	{
		Stage01 stage = Stage();
		// During an event the rig should stay at (0, 3, -8) instead of following the point to (0,
		// 4, -9).
		ivent.IsEventRunning = true;
		stage.Kameraiti.transform.position = new Vector3(0, 4, -9);
		Engine.Step(2);
		Assert.Equal(new Vector3(0, 3, -8), stage.Rig.transform.position);
	}

	[Fact]
	public void WallsAndSignboardsInTheTriggerTurnSeeThroughAndGetTheirOwnMaterialBack()
	{
		object_toumei lens = Make<object_toumei>("toumei");
		lens.gameObject.AddComponent<Collider>().isTrigger = true;
		lens.toumei = new Material("toumei");
		foreach (string tag in new[] { "kabe", "kanban" })
		{
			GameObject wall = Make(tag, tag);
			wall.AddComponent<Collider>();
			Material own = wall.AddComponent<Renderer>().material;
			Engine.Touch(lens.gameObject, wall);
			// Assert.Same checks the very instance, so each wall must get back its own material,
			// not a copy of it.
			Assert.Same(lens.toumei, wall.renderer.material);
			Engine.Leave(lens.gameObject, wall);
			Assert.Same(own, wall.renderer.material);
		}
		GameObject floor = Make("floor", "floor");
		floor.AddComponent<Collider>();
		Material floorOwn = floor.AddComponent<Renderer>().material;
		Engine.Touch(lens.gameObject, floor);
		Assert.Same(floorOwn, floor.renderer.material);
	}

	[Fact]
	public void ARaisedFlagPlaysItsClipOnceAndClears()
	{
		GameObject se = Make("SE");
		se.AddComponent<AudioSource>();
		SEplayr player = se.AddComponent<SEplayr>();
		player.SEmato = new AudioClip("mato");
		player.SE_BOSS_shot = new AudioClip("boss_shot");
		SEplayr.mato = true;
		SEplayr.Boss_shot = true;
		Engine.Step();
		// mato raised again after a frame plays again, so each raise plays once and is then
		// lowered.
		SEplayr.mato = true;
		Engine.Step(3);
		Assert.Equal(2, Played("mato"));
		Assert.Equal(1, Played("boss_shot"));
		Assert.False(SEplayr.mato || SEplayr.Boss_shot);
	}

	[Fact]
	public void MusicPlaysStopsAndSwitchesToTheBossClip()
	{
		GameObject music = Make("BGM");
		AudioSource source = music.AddComponent<AudioSource>();
		source.clip = new AudioClip("stage");
		music.AddComponent<BGM>().bgm_Boss = new AudioClip("boss");
		music.SendMessage("BGM_Play");
		Assert.True(source.isPlaying);
		music.SendMessage("BGM_Stop");
		Assert.False(source.isPlaying);
		music.SendMessage("BGM_Boss");
		Assert.True(source.isPlaying);
		Assert.Equal("boss", source.clip.name);
		Assert.Equal(0.5f, source.volume);
		// Stopping adds nothing: only the two clips started appear, in order.
		Assert.Equal(new[] { "stage", "boss" }, Engine.Sounds);
	}
}
