/*
 * Tests the player scripts on the Stage01 scene. They cover the tutorial panels and lock, walking
 * along the camera's flattened forward, and jumping with its gravity changes. Also covered are the
 * right-click pause, enemy hits with knock-back and grace frames, the wall exception, lives and
 * their icons, and the countdown timer. ivent.IsEventRunning, ivent.pouse, time.myTimer and the
 * SEplayr sound flags are statics shared between scripts, so GameTest resets them before each
 * test.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
	[Fact]
	public void TutorialPanelsChangeOnClicksThenTheMusicStartsAndTheLockLiftsForGood()
	{
		Stage01 stage = new Stage01();
		GUITexture panel = stage.Tutorial.guiTexture;
		Engine.Step(100);
		// After 100 frames the panel fills 800 by 500; each later click gets 50 to 60 frames
		// before the next texture is checked.
		Assert.Equal(new Rect(0, 0, 800, 500), panel.pixelInset);
		Click();
		Engine.Step(50);
		Assert.Equal("setumei02", panel.texture.name);
		Click();
		Engine.Step(60);
		Assert.Equal("setumei03", panel.texture.name);
		Assert.True(ivent.IsEventRunning);
		Click();
		Engine.Step(60);
		// The third click lifts the event lock and starts the music; the fourth only clears the
		// panel, and stage01_bgm must have played once.
		Assert.False(ivent.IsEventRunning);
		Assert.True(stage.Bgm.audio.isPlaying);
		Click();
		Engine.Step(60);
		Assert.Equal(0, panel.pixelInset.width);
		Assert.Equal(1, Played("stage01_bgm"));
	}

	[Fact]
	public void WMovesThePlayerAlongTheCameraForward()
	{
		Stage01 stage = Stage();
		Vector3 forward = Camera.main.transform.forward;
		forward.y = 0;
		Hold(KeyCode.W, 1);
		Vector3 moved = stage.Player.transform.position;
		// Expected offset is the flattened forward times 1/100 + 1/99, about 0.020101.
		Assert.Equal(forward.x * (1 / 100f + 1 / 99f), moved.x, 4);
		Assert.Equal(forward.z * (1 / 100f + 1 / 99f), moved.z, 4);
		Assert.True(stage.Player.animation.IsPlaying("Gwalk"));
	}

	[Fact]
	public void DiagonalStepsAreDividedBy1000AndStepSoundsComeEveryTenFrames()
	{
		Stage01 stage = Stage();
		// Nine idle frames fix where the ten-frame step-sound cycle falls, so the W+D frame and 20
		// frames of A give exactly two SEwolk plays.
		Engine.Step(9);
		Engine.Key(KeyCode.D, true);
		Hold(KeyCode.W, 1);
		Vector3 md = Camera.main.transform.forward + Camera.main.transform.right;
		md.y = 0;
		Engine.Key(KeyCode.D, false);
		// Diagonal movement uses 1000 and 999 in place of 100 and 99, so the distance is the
		// length of forward+right times 0.003001.
		Assert.Equal(md.magnitude * (2 / 1000f + 1 / 999f), stage.Player.transform.position.magnitude, 4);
		Assert.True(SEplayr.wolk);
		Hold(KeyCode.A, 20);
		Assert.Equal(2, Played("SEwolk"));
		Assert.True(SEplayr.wolk);
	}

	[Fact]
	public void JumpRaisesGravityEachAirborneFrameAndTheFloorResetsIt()
	{
		Stage01 stage = Stage();
		Hold(KeyCode.Space, 1);
		Assert.True(SEplayr.jump);
		// The jump gives an upward speed of 15 with gravity still -9.81. A second Space frame in
		// the air makes gravity -9.81 × 1.1 = -10.791, but it plays no second SEjump.
		Assert.Equal(15, stage.Player.rigidbody.velocity.y);
		Assert.Equal(-9.81f, Physics.gravity.y, 3);
		Assert.True(stage.Player.animation.IsPlaying("jump2"));
		Hold(KeyCode.Space, 1);
		Assert.Equal(1, Played("SEjump"));
		Assert.Equal(-10.791f, Physics.gravity.y, 3);
		Engine.Touch(stage.Player, stage.Floor);
		// Touching the floor sets gravity to -12.1, and the following frame sets the vertical
		// speed to -10.
		Assert.Equal(-12.1f, Physics.gravity.y, 3);
		Engine.Step();
		Assert.Equal(-10, stage.Player.rigidbody.velocity.y);
	}

	[Fact]
	public void NothingMovesWhileAnEventRuns()
	{
		Stage01 stage = Stage();
		ivent.IsEventRunning = true;
		Hold(KeyCode.W, 10);
		Hold(KeyCode.Space, 1);
		Click(1);
		Assert.Equal(Vector3.zero, stage.Player.transform.position);
		Assert.Equal(0, Played("SEjump"));
		// While an event runs, the right click must not pause either.
		Assert.False(ivent.pouse);
	}

	[Fact]
	public void RightClickPausesAndASecondOneResumes()
	{
		Stage01 stage = Stage();
		stage.Bgm.audio.Play();
		Click(1);
		// Pausing stops time and the music, sets the fade to half alpha and the pause text to
		// full. Movement is ignored until a second right click undoes each of these.
		Assert.Equal(0, Time.timeScale);
		Assert.True(ivent.pouse);
		Assert.False(stage.Bgm.audio.isPlaying);
		Assert.Equal(0.5f, stage.Maku.renderer.material.color.a);
		Assert.Equal(1, stage.Pause.guiText.color.a);
		Hold(KeyCode.W, 10);
		Assert.Equal(Vector3.zero, stage.Player.transform.position);
		Click(1);
		Assert.Equal(1, Time.timeScale);
		Assert.False(ivent.pouse);
		Assert.True(stage.Bgm.audio.isPlaying);
		Assert.Equal(0, stage.Pause.guiText.color.a);
	}

	[Fact]
	public void EnemyContactTakesOneLifeKnocksBackAndTintsThenHitsAreIgnoredFor60Frames()
	{
		Stage01 stage = Stage();
		life lives = stage.Lives.GetComponent<life>();
		stage.Enemy.transform.position = new Vector3(0, 0, 1);
		Engine.Touch(stage.Player, stage.Enemy);
		Assert.Equal(2, lives.fv);
		// The enemy at z=1 and the player at the origin leave the player pushed 2 units away, to
		// z=-2.
		Assert.Equal(new Vector3(0, 0, -2), stage.Player.transform.position);
		Assert.Equal(Color.red, stage.Body.renderer.material.color);
		Assert.True(SEplayr.enemy);
		// At 60 frames a touch is still ignored; one frame later the tint is white again and the
		// next touch costs a life.
		Engine.Step(60);
		Engine.Touch(stage.Player, stage.Enemy);
		Assert.Equal(2, lives.fv);
		Engine.Step();
		Assert.Equal(Color.white, stage.Body.renderer.material.color);
		Engine.Touch(stage.Player, stage.Enemy);
		Assert.Equal(1, lives.fv);
	}

	[Fact]
	public void NoHurtWhileTouchingAWall()
	{
		Stage01 stage = Stage();
		GameObject wall = Make("wall", "kabe");
		wall.AddComponent<Collider>().isTrigger = true;
		// While Stay keeps the player against a kabe-tagged wall, enemy contact costs nothing;
		// after Leave it costs a life again.
		Engine.Stay(stage.Player, wall);
		Engine.Touch(stage.Player, stage.Enemy);
		Assert.Equal(3, stage.Lives.GetComponent<life>().fv);
		Engine.Leave(stage.Player, wall);
		Engine.Touch(stage.Player, stage.Enemy);
		Assert.Equal(2, stage.Lives.GetComponent<life>().fv);
	}

	[Fact]
	public void AtZeroLivesTheChosenGameOverSceneLoadsAndTheTimerResets()
	{
		Stage01 stage = Stage();
		life lives = stage.Lives.GetComponent<life>();
		lives.igame_over = 1;
		time.myTimer = 500;
		// Lives start at 3, and each Life_Down swaps the highest remaining banana icon to
		// banana_zero. The third reaches zero and loads the scene chosen by igame_over, here 1
		// giving gameover_2, with the timer back near 1000.
		lives.Life_Down(1);
		Engine.Step();
		Assert.Equal("banana_zero", lives.banana3.guiTexture.texture.name);
		Assert.Equal("banana", lives.banana2.guiTexture.texture.name);
		lives.Life_Down(1);
		Engine.Step();
		Assert.Equal("banana_zero", lives.banana2.guiTexture.texture.name);
		Assert.Null(Application.loadedLevelName);
		lives.Life_Down(1);
		Engine.Step();
		Assert.Equal("gameover_2", Application.loadedLevelName);
		Assert.InRange(time.myTimer, 999.9f, 1000);
	}

	[Fact]
	public void LivesAreCappedAtThreeAndTheIconsHideDuringEventsAndPause()
	{
		Stage01 stage = Stage();
		life lives = stage.Lives.GetComponent<life>();
		lives.Life_Up(1);
		Assert.Equal(3, lives.fv);
		// x of -200 and y of -600/2.8 are the on-screen places; x of 1600 parks an icon off screen
		// during an event or a pause.
		Assert.Equal(-200, lives.screen_banana1.pixelInset.x);
		Assert.Equal(-600 / 2.8f, lives.screen_banana1.pixelInset.y, 3);
		ivent.IsEventRunning = true;
		Engine.Step();
		Assert.Equal(1600, lives.screen_banana3.pixelInset.x);
		ivent.IsEventRunning = false;
		Engine.Step();
		Assert.Equal(-200, lives.screen_banana3.pixelInset.x);
		ivent.pouse = true;
		Engine.Step();
		Assert.Equal(1600, lives.screen_banana2.pixelInset.x);
	}

	[Fact]
	public void TimeCountsDownOnlyOutsideEventsAndLoadsGameOverAtZero()
	{
		GUIText text = Make<GUIText>("time");
		text.gameObject.AddComponent<time>().screen_scor = text;
		ivent.IsEventRunning = false;
		Engine.Step(60);
		Assert.Equal("TIME999s", text.text);
		// The text sits at a sixth of 800 pixels; 60 frames take the timer from 1000 to 999, shown
		// as TIME999s.
		Assert.Equal(800 / 6f, text.pixelOffset.x, 3);
		ivent.IsEventRunning = true;
		Engine.Step(120);
		// 120 frames during an event leave the timer at 999 and move the text off screen to 1600.
		Assert.Equal(999, time.myTimer, 2);
		Assert.Equal(1600, text.pixelOffset.x);
		ivent.IsEventRunning = false;
		time.myTimer = 0.02f;
		// A timer of 0.02 survives one frame and runs out on the second, which loads gameover and
		// puts the timer back at 1000.
		Engine.Step();
		Assert.Null(Application.loadedLevelName);
		Engine.Step();
		Assert.Equal("gameover", Application.loadedLevelName);
		Assert.Equal(1000, time.myTimer);
	}
}
