/*
 * Tests the title and film scenes by frame count, at 60 frames per second. It covers the title
 * camera's creep and its texts and sounds, and three films that fade to black before loading the
 * next scene. It also covers caption scripts whose show and hide states are read together at fixed
 * frames.
 */
using System;
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	[Fact]
	public void TitleCameraCreepsInTextsAppearAndItsSoundsPlayOnTheirFrames()
	{
		GameObject camera = Make("title camera", null, 0, 0, -20);
		lorrilio_title title = camera.AddComponent<lorrilio_title>();
		title.text1 = Make<TextMesh>("text1");
		title.text2 = Make<TextMesh>("text2");
		GameObject se = Make("SE");
		se.AddComponent<AudioSource>();
		se.AddComponent<SEplayr>().SEtitle = new AudioClip("title");
		GameObject music = Make("BGM");
		music.AddComponent<AudioSource>().clip = new AudioClip("title_bgm");
		music.AddComponent<titl_BGM>();
		Engine.Step(140);
		Assert.Equal(0, Played("title"));
		Engine.Step();
		// The title sound plays on frame 141 and the music on frame 381. By frame 681 both texts
		// are set and the camera has crept from z=-20 to about -10.
		Assert.Equal(1, Played("title"));
		Assert.Equal("", title.text1.text);
		Assert.Equal(-20, camera.transform.position.z);
		Engine.Step(239);
		Assert.Equal(0, Played("title_bgm"));
		Engine.Step();
		Assert.Equal(1, Played("title_bgm"));
		Engine.Step(300);
		Assert.Equal("GORILLA ESCAPE", title.text1.text);
		Assert.Equal("<START:PLESS CLICK>", title.text2.text);
		Assert.InRange(camera.transform.position.z, -10f, -9.8f);
	}

	[Theory]
	[InlineData(typeof(movie), 17, "movie2")]
	[InlineData(typeof(scean), 12, "movie3")]
	[InlineData(typeof(movie04_feed), 20, "endroll")]
	public void FilmFadesToBlackThenLoadsTheNextScene(Type film, int seconds, string next)
	{
		Make("film").AddComponent(film);
		// With half a second left, GUI colour is black at alpha between 0.5 and 0.99; 31 frames
		// later the next scene has loaded.
		Engine.Step(seconds * 60 - 30);
		Assert.Null(Application.loadedLevelName);
		Assert.InRange(GUI.color.a, 0.5f, 0.99f);
		Assert.Equal(0, GUI.color.r);
		Engine.Step(31);
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Fact]
	public void CaptionsHideAndShowOnTheirTimesAndTheLastLoadsStage01()
	{
		Type[] captions = { typeof(DelayedHideText), typeof(HideTextAfterFourSeconds), typeof(HideThenShowText), typeof(HideThenShowTextAfterDelay), typeof(ShowThenHideText), typeof(TextBlinkSequence), typeof(HideShowTextThenLoadStage) };
		GUIText[] texts = Array.ConvertAll(captions, t => { GUIText g = Make<GUIText>(t.Name); g.gameObject.AddComponent(t); return g; });
		GUIText cleared = Make<GUIText>("clear");
		cleared.gameObject.AddComponent<clearText>();
		cleared.text = "x";
		int[] at = { 120, 270, 360, 480, 660 };
		// Each string holds one digit per caption script, in captions order, 1 meaning enabled. At
		// frame 120, "1100100" means DelayedHideText, HideTextAfterFourSeconds and
		// ShowThenHideText are shown.
		string[] shown = { "1100100", "1000110", "0001110", "0001011", "0011001" };
		int frame = 0;
		for (int i = 0; i < at.Length; i++)
		{
			Engine.Step(at[i] - frame);
			frame = at[i];
			Assert.Equal(shown[i], string.Concat(Array.ConvertAll(texts, t => t.enabled ? "1" : "0")));
		}
		Assert.Equal("", cleared.text);
		// clearText has emptied its text by now. From frame 660, 61 frames load nothing and two
		// more load stage01.
		Engine.Step(61);
		Assert.Null(Application.loadedLevelName);
		Engine.Step(2);
		Assert.Equal("stage01", Application.loadedLevelName);
	}
}
