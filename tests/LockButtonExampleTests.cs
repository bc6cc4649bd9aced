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
		Hold(KeyCode.W, 10);
		Assert.Equal(Vector3.zero, stage.Player.transform.position);
		Assert.Equal(1600, stage.Lives.GetComponent<life>().screen_banana1.pixelInset.x);
		Assert.Equal("うほ!（広っ！）", dialogue.Text_a.text);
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
		Assert.Equal(new Rect(-25, -10, 150, 60), button.guiTexture.pixelInset);
	}

	[Fact]
	public void TheExampleTakesTheTutorialThroughToTheGoal()
	{
		StringWriter output = new StringWriter();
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
