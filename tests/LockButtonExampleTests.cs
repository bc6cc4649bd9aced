/*
 * Tests the lock-and-button example and a kit of GUI button scripts. A dialogue trigger freezes
 * the player and parks the life icons until its clicks run out. Buttons scale their inset about
 * its centre, pulse on a click inside them, show hover text and cycle textures. A drag orbits the
 * camera, and the command runner drives the tutorial through to stage02. Objects come from the
 * GameTest helpers and time advances by Engine.Step, so every assertion depends on exact frame
 * counts.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LockButtonExampleTests : GameTest
{
	[Fact]
	public void ADialogueHoldsThePlayerAndHidesTheLivesUntilItsLastClick()
	{
		Stage01 stage = Stage();
		stage2_ivent02 dialogue = Dialogue<stage2_ivent02>();
		GameObject talk = dialogue.gameObject;
		dialogue.cube1 = Make("cube1");
		dialogue.cube2 = Make("cube2");
		dialogue.cube3 = Make("cube3");
		Engine.Step();
		Engine.Touch(stage.Player, talk);
		// Ten frames of W during the dialogue must leave the player at the origin; 1600 is the
		// off-screen x the life icons take while an event runs.
		Hold(KeyCode.W, 10);
		Assert.Equal(Vector3.zero, stage.Player.transform.position);
		Assert.Equal(1600, stage.Lives.GetComponent<life>().screen_banana1.pixelInset.x);
		Assert.Equal("うほ!（広っ！）", dialogue.Text_a.text);
		// Four clicks step through the dialogue, and 30 more frames let it finish; by then the
		// event flag is down and the trigger, cube1 and cube3 are gone.
		for (int i = 0; i < 4; i++) Click();
		Engine.Step(30);
		Assert.False(ivent.IsEventRunning);
		Assert.True(talk == null && dialogue.cube1 == null && dialogue.cube3 == null);
		Hold(KeyCode.W, 1);
		Assert.True(stage.Player.transform.position.z > 0);
	}

	[Fact]
	public void AClickInsideAButtonPulsesItsSizeAndColourAndAClickOutsideDoesNot()
	{
		GameObject button = Make("button", null, 0.5f, 0.5f);
		GUITexture texture = button.AddComponent<GUITexture>();
		texture.pixelInset = new Rect(-50, -25, 100, 50);
		button.AddComponent<buttonSize>().scale = 1;
		button.AddComponent<buttonClickFlash>();
		// 250 frames let buttonSize and the flash settle so the resting colour can be captured; a
		// click at (10,10) is outside the inset and must change nothing.
		Engine.Step(250);
		Color rest = texture.color;
		Engine.MousePosition(10, 10);
		Click();
		Engine.Step(5);
		Assert.Equal(new Rect(-50, -25, 100, 50), texture.pixelInset);
		Assert.Equal(rest, texture.color);
		Engine.MousePosition(400, 300);
		Click();
		Engine.Step(3);
		Assert.True(texture.pixelInset.width > 100);
		// Centre x is inset.x plus half the width, so staying at 0 shows the pulse grows about the
		// centre.
		Assert.Equal(0, texture.pixelInset.x + texture.pixelInset.width / 2, 3);
		Assert.True(texture.color.b > 0.5f);
		Engine.Step(250);
		Assert.Equal(new Rect(-50, -25, 100, 50), texture.pixelInset);
	}

	[Fact]
	public void ButtonSizeScalesTheInsetAboutItsCentre()
	{
		GameObject button = Make("button");
		button.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 40);
		button.AddComponent<buttonSize>().scale = 1.5f;
		Engine.Step(2);
		// Scale 1.5 turns 100 by 40 into 150 by 60; keeping the centre at (50,20) puts the corner
		// at (50-75, 20-30) = (-25,-10).
		Assert.Equal(new Rect(-25, -10, 150, 60), button.guiTexture.pixelInset);
	}

	[Fact]
	public void TheExampleTakesTheTutorialThroughToTheGoal()
	{
		StringWriter output = new StringWriter();
		// Output has one line per command in order. lines[6] follows the wait after the third
		// click, when the tutorial has ended. lines[8] and lines[9] answer the unknown jump and
		// the missing object, and the goal touch plus 91 frames loads stage02.
		Program.Run(new StringReader("wait 1\nclick\nwait 60\nclick\nwait 60\nclick\nwait 60\nhold W 30\njump 3\ntouch Gorilla nobody\ntouch Gorilla gorl\nwait 91\n"), output);
		string[] lines = output.ToString().Split('\n');
		Assert.Contains("event True", lines[0]);
		Assert.Contains("TIME999s", lines[6]);
		Assert.Contains("event False", lines[6]);
		Assert.Equal("unknown command: jump", lines[8].Trim());
		Assert.Equal("no object: nobody", lines[9].Trim());
		Assert.Equal("stage02", Application.loadedLevelName);
	}
}

public class ButtonKitTests : GameTest
{
	[Fact]
	public void HoverTextFollowsTheMouseAndClicksCycleTheTexturesWrappingAfterTheLast()
	{
		GameObject button = Make("button", null, 0.5f, 0.5f);
		button.AddComponent<GUITexture>().pixelInset = new Rect(-50, -25, 100, 50);
		buttonHoverSetText hover = button.AddComponent<buttonHoverSetText>();
		hover.chooseText = Make<GUIText>("choose");
		hover.textValue = "Start";
		buttonSwitchTexture switcher = button.AddComponent<buttonSwitchTexture>();
		switcher.textureList = new Texture[] { new Texture2D("a"), new Texture2D("b"), new Texture2D("c") };
		Engine.MousePosition(10, 10);
		Click();
		Assert.Equal("", hover.chooseText.text);
		Assert.Null(button.guiTexture.texture);
		Engine.MousePosition(420, 310);
		Engine.Step();
		Assert.Equal("Start", hover.chooseText.text);
		// The text sits 30 pixels right of the mouse: a mouse at (420,310) gives an offset of
		// (450,310).
		Assert.Equal(new Vector2(450, 310), hover.chooseText.pixelOffset);
		string seen = "";
		for (int i = 0; i < 3; i++)
		{
			Click();
			seen += button.guiTexture.texture.name;
		}
		// The texture starts null and the first click shows the second entry, b; the third click
		// wraps back to the first entry, a.
		Assert.Equal("bca", seen);
	}

	[Fact]
	public void DraggingOrbitsTheCameraAroundTheOriginWithinItsHeightsButNotOverAButton()
	{
		GameObject camera = Make("camera", null, 0, 2, -10);
		cameraViewObject view = camera.AddComponent<cameraViewObject>();
		view.guiObject = Make("gui");
		GameObject button = Make("button", null, 0.9f, 0.9f);
		button.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 50, 50);
		button.transform.parent = view.guiObject.transform;
		// With an 800 by 600 screen, viewport (0.9,0.9) and a 50-pixel inset span 720 to 770 and
		// 540 to 590. (730,550) lies inside that button, so a drag starting there must not move
		// the camera.
		Engine.MousePosition(730, 550);
		Engine.Step();
		Engine.MouseButton(0, true);
		Engine.MousePosition(740, 560);
		Engine.Step(10);
		Assert.Equal(new Vector3(0, 2, -10), camera.transform.position);
		Engine.MouseButton(0, false);
		Engine.MousePosition(400, 300);
		Engine.Step();
		Engine.MouseButton(0, true);
		Engine.MousePosition(440, 300);
		Engine.Step();
		Vector3 at = camera.transform.position;
		// A 40-pixel drag right turns the camera to -8 degrees about y, about -0.2 degrees per
		// pixel, and keeps its horizontal distance of 10.
		Assert.Equal(10, new Vector3(at.x, 0, at.z).magnitude, 3);
		Assert.Equal(-8, Math.Atan2(at.x, -at.z) * 180 / Math.PI, 2);
		Engine.MousePosition(440, 100);
		Engine.Step(30);
		// Height is clamped: 30 frames with the mouse high reach the top of 5, and 60 frames below
		// the screen reach 0. The camera then faces (0,1,0).
		Assert.Equal(5, camera.transform.position.y);
		Engine.MousePosition(440, 800);
		Engine.Step(60);
		Assert.Equal(0, camera.transform.position.y);
		Vector3 look = new Vector3(0, 1, 0) - camera.transform.position;
		Assert.InRange((camera.transform.forward - look.normalized).magnitude, 0, 0.001f);
	}
}
