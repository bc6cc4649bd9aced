/*
 * Checks the engine's timing rules through small game scripts. Start runs before the first Update,
 * and a yielded wait resumes on its frame. Destroy takes effect only when the frame ends, while
 * SendMessage reaches its target at once, and a delayed Destroy waits its full time.
 */
using UnityEngine;
using Xunit;

public class EngineTests : GameTest
{
	[Fact]
	public void StartRunsBeforeTheFirstUpdate()
	{
		buttonSize size = Make("button").AddComponent<buttonSize>();
		size.scale = 2;
		Engine.Step();
		Assert.Equal(2, size.gameObject.GetComponent<buttonPosition>().buttonSize);
	}

	[Fact]
	public void WaitForSecondsResumesOnTime()
	{
		GUIText caption = Make<GUIText>("caption");
		caption.gameObject.AddComponent<DelayedHideText>();
		Engine.Step(300);
		Assert.True(caption.enabled);
		Engine.Step();
		Assert.False(caption.enabled);
	}

	[Fact]
	public void DestroyTakesEffectAtTheEndOfTheFrameAndSendMessageReachesTheScript()
	{
		GameObject player = Make("Gorilla", "plyer");
		life lives = Make<life>("banana3");
		lives.fv = 2;
		lives.enabled = false;
		GameObject heal = Make("hell");
		heal.AddComponent<hell>().Life = lives.gameObject;
		// Touch delivers the contact at once, so lives rise from 2 to 3 before any step, yet the
		// pickup exists until Step ends the frame.
		Engine.Touch(heal, player);
		Assert.True(heal != null);
		Assert.Equal(3, lives.fv);
		Engine.Step();
		Assert.True(heal == null);
		Assert.Null(GameObject.Find("hell"));
	}

	[Fact]
	public void DelayedDestroyWaitsItsTime()
	{
		GameObject shot = Make("shot");
		shot.AddComponent<kusokesi>();
		Engine.Step(30);
		Assert.True(shot != null);
		Engine.Step(2);
		Assert.True(shot == null);
	}
}
