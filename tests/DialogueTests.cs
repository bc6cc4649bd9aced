/*
 * Plays dialogue scripts through clicks and frames, checking the lines shown, the
 * ivent.IsEventRunning lock, camera flights, music and level loads. A scene starts from a player
 * touch, from flag_up or from a set flag, and each Click advances one line with no frame stepped
 * between. Finished scenes destroy their objects, which the tests read through the engine
 * comparison in which a destroyed object equals null.
 */
using System;
using UnityEngine;
using Xunit;

public class DialogueTests : GameTest
{
	static void Clicks(int n)
	{
		for (int i = 0; i < n; i++) Click();
	}

	[Fact]
	public void TheKeyScenesLinesAndDoorFlightEndWithTheDoorFlagUpAndTheKeyGone()
	{
		Stage01 stage = Stage();
		kagi01 key = Dialogue<kagi01>(stage.Player);
		key.Text_oj = key.Text_a.gameObject;
		key.kameraiti1 = Make("kameraiti1", null, 0, 3, -8);
		key.kameraiti2 = Make("kameraiti2", null, 20, 5, 20);
		key.kamera = stage.Camera;
		key.door = Make("door", null, 20, 0, 30);
		key.kamera_maku = stage.Maku;
		Engine.Touch(stage.Player, key.gameObject);
		Engine.Step();
		Assert.True(Door_Open.flag && ivent.IsEventRunning);
		Assert.Equal("うほ（この鍵は・・・）", key.Text_a.text);
		Assert.Equal(100, key.transform.position.y);
		// After one click and 200 frames the flight stops within 1 to 5 units of kameraiti2, not
		// on it, under a partly opaque curtain; the next click flies the camera back exactly to
		// kameraiti1.
		Click();
		Engine.Step(200);
		Assert.InRange(Vector3.Distance(stage.Camera.transform.position, key.kameraiti2.transform.position), 1, 5);
		Assert.True(stage.Maku.renderer.material.color.a > 0);
		Click();
		Engine.Step(200);
		Assert.Equal(new Vector3(0, 3, -8), stage.Camera.transform.position);
		Assert.Equal(0, stage.Maku.renderer.material.color.a);
		Assert.Equal("うほほ？（あの扉の鍵じゃないか？）", key.Text_a.text);
		Clicks(2);
		Assert.True(key == null && key.Text_oj == null);
		Assert.False(ivent.IsEventRunning);
	}

	[Fact]
	public void TheStunGunSceneHoldsThePlayerUntilItsFifthClick()
	{
		Stage01 stage = Stage();
		text_ivent01 talk = Dialogue<text_ivent01>(stage.Player, Make("enemy", null, 10, 0, 0));
		Engine.Step();
		// Yaw 90 turns forward to +x, toward the enemy at (10, 0, 0), and frozen x and z position
		// keep W from moving the player.
		Engine.Touch(stage.Player, talk.gameObject);
		Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ, stage.Player.rigidbody.constraints);
		Assert.Equal(new Vector3(270, 90, 0), Round(stage.Player.transform.eulerAngles));
		Hold(KeyCode.W, 5);
		Assert.Equal(Vector3.zero, stage.Player.transform.position);
		Clicks(4);
		Assert.Equal("うほほ！！\n（僕にはうんこがあるじゃないか！！）", talk.Text_a.text);
		// From the fifth line on, rotation is frozen instead of position.
		Assert.Equal(RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ, stage.Player.rigidbody.constraints);
		// The fifth click holds the lock for 28 more frames and drops it on the 29th.
		Click();
		Engine.Step(28);
		Assert.True(ivent.IsEventRunning);
		Engine.Step();
		Assert.False(ivent.IsEventRunning);
		Assert.True(talk == null && talk.Text_a == null);
	}

	/// <summary>
	/// Rounds to whole degrees to absorb float error, so 269.99997 becomes 270; note that 359.7
	/// gives 360, not 0, and halves go to the even neighbour.
	/// </summary>
	static Vector3 Round(Vector3 v)
	{
		return new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
	}

	[Fact]
	public void TheBossIntroStopsTheMusicAndItsLastClickStartsTheBossWithBossMusic()
	{
		Stage01 stage = Stage();
		text_ivent03 talk = Dialogue<text_ivent03>(stage.Player, Make("enemy", null, 0, 0, 10));
		talk.BGM = stage.Bgm;
		talk.cube = Make("cube");
		Boss_01_02 boss = Make<Boss_01_02>("boss");
		boss.enabled = false;
		boss.R_flag = true;
		talk.Boss = boss.gameObject;
		stage.Bgm.audio.Play();
		Engine.Touch(stage.Player, talk.gameObject);
		Engine.Step();
		Assert.False(stage.Bgm.audio.isPlaying);
		// The sixth click loads boss_bgm but keeps the lock and R_flag up; only the seventh
		// releases both.
		Clicks(6);
		Assert.Equal("boss_bgm", stage.Bgm.audio.clip.name);
		Assert.True(ivent.IsEventRunning && boss.R_flag);
		Click();
		Assert.False(boss.R_flag || ivent.IsEventRunning);
		Assert.True(talk == null && talk.cube == null);
	}

	[Fact]
	public void AfterTheBossTheCameraFliesToTheDoorAndTheLastClickEndsTheScene()
	{
		Stage01 stage = Stage();
		GameObject enemy = Make("boss", null, 0, 0, 10);
		text_ivent04 talk = Dialogue<text_ivent04>(stage.Player, enemy);
		talk.kameraiti1 = Make("kameraiti1", null, 0, 3, -8);
		talk.kameraiti2 = Make("kameraiti2", null, 20, 5, 20);
		talk.kamera = stage.Camera;
		talk.door = Make("door", null, 20, 0, 30);
		talk.kamera_maku = stage.Maku;
		talk.SendMessage("flag_up");
		Assert.True(ivent.IsEventRunning);
		Click();
		Assert.True(enemy == null);
		Clicks(2);
		Engine.Step(200);
		Assert.InRange(Vector3.Distance(stage.Camera.transform.position, talk.kameraiti2.transform.position), 1, 5);
		Engine.Step(200);
		// Counter reads 4 after three clicks and the round trip.
		Assert.Equal(4, talk.Counter);
		Assert.Equal(new Vector3(0, 3, -8), stage.Camera.transform.position);
		Click();
		Assert.False(ivent.IsEventRunning);
		Assert.True(talk == null);
	}

	[Theory]
	[InlineData(typeof(stage02_ivent01), 4, "うほほ？（このまま進めば脱出できるかな？）")]
	[InlineData(typeof(stage2_ivent05), 2, "うほほ（今度はどうやったら開くのだろう）")]
	[InlineData(typeof(stage2_ivent06), 2, "トオサナイ・・・\nオリニモドレ")]
	[InlineData(typeof(stage03_ivent01), 4, "ふふ、\nこの動物園最強である私園長に勝てるかな？")]
	public void StageDialoguesHoldTheLockUntilTheirLastClick(Type script, int clicks, string lastLine)
	{
		Stage01 stage = Stage();
		// Dialogue is non-public and generic, so reflection closes it over the script type and
		// calls it with a null player and enemy.
		MonoBehaviour talk = (MonoBehaviour)typeof(GameTest).GetMethod("Dialogue", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
			.MakeGenericMethod(script).Invoke(null, new object[] { null, null });
		// Each field is filled only if the script declares it, and MAX_Count must accept a boxed
		// int.
		foreach (string field in new[] { "BGM", "MAX_Count" })
			if (script.GetField(field) != null) script.GetField(field).SetValue(talk, field == "BGM" ? (object)stage.Bgm : clicks);
		stage.Bgm.audio.Play();
		Engine.Step();
		// Scripts without a gorira field, other than stage2_ivent05, must declare a public flag
		// field instead.
		if (script.GetField("gorira") != null || script == typeof(stage2_ivent05)) Engine.Touch(stage.Player, talk.gameObject);
		else script.GetField("flag").SetValue(talk, true);
		Engine.Step();
		Assert.True(ivent.IsEventRunning);
		// The last line shows after clicks − 1 clicks, 3 of 4 for instance; the last click keeps
		// the lock, which must drop within 30 frames.
		Clicks(clicks - 1);
		Assert.Equal(lastLine, ((GUIText)script.GetField("Text_a").GetValue(talk)).text);
		Click();
		Assert.True(ivent.IsEventRunning);
		Engine.Step(30);
		Assert.False(ivent.IsEventRunning);
		Assert.True(talk == null);
		// Only stage2_ivent06 and stage03_ivent01 may leave boss_bgm loaded.
		Assert.Equal(script == typeof(stage2_ivent06) || script == typeof(stage03_ivent01), stage.Bgm.audio.clip.name == "boss_bgm");
	}

	[Fact]
	public void TheStage2FinaleLoadsStage03OnItsFifthClick()
	{
		Stage01 stage = Stage();
		stage2_ivent07 talk = Dialogue<stage2_ivent07>(stage.Player, Make("robot", null, 0, 0, 10));
		Engine.Step();
		talk.SendMessage("flag_up");
		Clicks(4);
		// The fourth click plays this sound once and loads nothing; the fifth loads stage03.
		Assert.Equal(1, Played("SE_stage02_ivent07_02"));
		Assert.Null(Application.loadedLevelName);
		Click();
		Assert.Equal("stage03", Application.loadedLevelName);
		Assert.False(ivent.IsEventRunning);
	}

	[Fact]
	public void TheFinalBossScenesClicksAndFadeEndInTheWolfFilm()
	{
		Stage01 stage = Stage();
		GameObject boss = Make("boss", null, 0, 0, 10);
		Boss_ivent talk = Dialogue<Boss_ivent>(stage.Player, boss);
		talk.kamera_maku = stage.Maku;
		Engine.Step();
		talk.SendMessage("flag_up");
		Engine.Step(2);
		Assert.True(ivent.IsEventRunning);
		Assert.Equal(1, Played("SE_stage03_ivent_Boss_01"));
		// Three clicks remove the boss; 89 frames later the curtain alpha reads 0.9 to two places,
		// and two more frames bring up the next line.
		Clicks(3);
		Assert.True(boss == null);
		Engine.Step(89);
		Assert.Equal(0.9f, stage.Maku.renderer.material.color.a, 2);
		Engine.Step(2);
		Assert.Equal("私はこの動物園の園長だ。", talk.Text_a.text);
		Assert.Null(Application.loadedLevelName);
		Click();
		Assert.Equal("movie4_wolf", Application.loadedLevelName);
	}

	[Fact]
	public void ClickThroughTextAndPictureGoLineByLineAndRemoveThemselvesAtTheSixthClick()
	{
		GUIText line = Make<GUIText>("ca");
		ca text = line.gameObject.AddComponent<ca>();
		GUITexture picture = Make<GUITexture>("cb");
		cb pictures = picture.gameObject.AddComponent<cb>();
		pictures.normalTex = new Texture2D("page");
		// A click while both flags are down changes nothing and is not counted; counting from the
		// raised flags, the sixth click destroys both objects.
		Click();
		Assert.Equal("", line.text);
		text.flag = pictures.flag = true;
		Click();
		Assert.Equal("Everybody dance with us!", line.text);
		Assert.Equal("page", picture.texture.name);
		Clicks(4);
		Assert.Equal("Wo-o-o-o! Wo-o-o-o!", line.text);
		Click();
		Assert.True(line == null && picture == null);
	}
}
