/*
 * Tests stage gimmicks that react to thrown balls or to the player. Targets repaint and tip, and
 * counted hits slide doors. Pieces swing, tip and fall, a signboard grows near the player, doors
 * open on a key flag, and the goal fades out. Piece gives each object a collider and a renderer
 * for the scripts that hit-test or repaint it.
 */
using UnityEngine;
using Xunit;

public class StagePieceTests : GameTest
{
	static GameObject Piece(string name)
	{
		GameObject piece = Make(name);
		piece.AddComponent<Collider>();
		piece.AddComponent<Renderer>();
		return piece;
	}

	[Fact]
	public void ABallRepaintsTipsAndRemovesATarget()
	{
		GameObject target = Piece("mato"), board = Piece("kanban_puu");
		mato m = target.AddComponent<mato>();
		kanban_puu k = board.AddComponent<kanban_puu>();
		m.puu = k.puu = new Material("puu");
		// Each zun_puu field points back at the object itself, so the repaint lands on the
		// material that is then checked.
		m.zun_puu_mato = m.zun_puu_Top = m.zun_puu_Top2 = m.zun_puu_top = target;
		k.zun_puu_mato = k.zun_puu_Top = k.zun_puu_Top2 = k.zun_puu_top = board;
		GameObject ball = Ball();
		Engine.Touch(target, ball);
		Engine.Touch(board, Ball());
		Assert.Same(m.puu, target.renderer.material);
		Assert.Same(k.puu, board.renderer.material);
		Assert.True(SEplayr.mato && SEplayr.potya);
		Engine.Step(21);
		Assert.True(ball == null);
		// 21 frames after the hit the ball is gone and the target has tipped to 318 degrees about
		// x. One frame later only the target is removed; the board stays.
		Assert.Equal(318, target.transform.eulerAngles.x, 2);
		Engine.Step();
		Assert.True(target == null && board != null);
	}

	[Fact]
	public void CountedHitsSlideTheirDoor22Point1UnitsOnceTheCountIsMet()
	{
		stage2_ivent3 door2 = Make<stage2_ivent3>("door2");
		door2.MAX_count = 2;
		stage2_ivent04 door = Make<stage2_ivent04>("door");
		door.MAX_count = 1;
		GameObject target = Piece("target");
		target.AddComponent<mato_count>();
		GameObject zone = Piece("zone");
		zone.GetComponent<Collider>().isTrigger = true;
		zone.AddComponent<enemy_count>();
		Engine.Step();
		Engine.Touch(target, Ball());
		// One target hit, below door2's count of 2, moves neither door even over 100 frames.
		Engine.Step(100);
		Assert.Equal(0, door2.transform.position.x);
		Assert.Equal(0, door.transform.position.x);
		Engine.Touch(target, Ball());
		// The second target hit meets door2's count of 2 and the zone hit meets door's count of 1;
		// within 300 frames both slide to x=22.1.
		Engine.Touch(zone, Ball());
		Engine.Step();
		Assert.True(SEplayr.hyouzi);
		Engine.Step(300);
		Assert.Equal(22.1f, door2.transform.position.x, 3);
		Assert.Equal(22.1f, door.transform.position.x, 3);
	}

	[Fact]
	public void GimmicksSwingTipAndFallWhenHit()
	{
		GameObject siten = Make("siten");
		gimikk02 lever = Piece("gimikk02").AddComponent<gimikk02>();
		lever.siten = siten;
		gimikk03 swing = Piece("gimikk03").AddComponent<gimikk03>();
		swing.yuka = Make("yuka");
		GameObject enemy = Make("enemy", null, 3, 0, 3);
		gimikk08 holder = Piece("gimikk08").AddComponent<gimikk08>();
		holder.enemy = enemy;
		Engine.Step(60);
		// Without hits, 60 frames swing yuka to z=6, and the holder keeps its enemy at the origin.
		Assert.Equal(6, swing.yuka.transform.position.z, 3);
		Assert.Equal(Vector3.zero, enemy.transform.position);
		Engine.Touch(holder.gameObject, Ball());
		// Hitting the holder while its enemy exists leaves one false.
		Assert.False(holder.one);
		Engine.Touch(lever.gameObject, Ball());
		Engine.Touch(swing.gameObject, Ball());
		Object.Destroy(enemy);
		// With the enemy destroyed, 21 frames drop the holder to y=-1 while the swing still
		// exists. On the next frame the swing is gone, the lever remains and siten has turned.
		Engine.Step(21);
		Assert.True(swing != null && lever != null);
		Assert.Equal(-1, holder.transform.position.y, 3);
		Engine.Step();
		Assert.True(swing == null && lever != null);
		Assert.NotEqual(0, siten.transform.eulerAngles.x);
		Engine.Touch(holder.gameObject, Ball());
		Engine.Step(50);
		// A second hit on the holder, now without an enemy, removes both it and the lever within
		// 50 frames.
		Assert.True(lever == null && holder == null);
	}

	[Fact]
	public void TheSignboardGrowsWhileThePlayerStandsNearAndShrinksAfter()
	{
		GameObject player = Player();
		Kanban sign = Piece("sign").AddComponent<Kanban>();
		sign.gameObject.GetComponent<Collider>().isTrigger = true;
		sign.kanban = Make("board");
		sign.kanban.transform.localScale = new Vector3(1, 4.5f, 7);
		Engine.Touch(sign.gameObject, player);
		Engine.Step(30);
		// Thirty frames near the player take the board from (1,4.5,7) to (1,7,20), and thirty
		// frames after leaving bring it back.
		Assert.Equal(new Vector3(1, 7, 20), sign.kanban.transform.localScale);
		Engine.Leave(sign.gameObject, player);
		Engine.Step(30);
		Assert.Equal(new Vector3(1, 4.5f, 7), sign.kanban.transform.localScale);
	}

	[Fact]
	public void TheDoorsSwingOnlyOnceTheKeysFlagIsUp()
	{
		GameObject player = Player();
		Door_Open door = Piece("door").AddComponent<Door_Open>();
		door.gameObject.GetComponent<Collider>().isTrigger = true;
		door.kakudo = 45;
		door.DOOR_LEFT = Make("left");
		door.DOOR_RIGHT = Make("right");
		Engine.Touch(door.gameObject, player);
		Engine.Step(300);
		// Without Door_Open.flag a touch leaves the doors shut. With the flag up, the touch sets
		// SEplayr.mato, and 300 frames leave the right door at 45 degrees and the left at 270.
		Assert.Equal(0, door.DOOR_RIGHT.transform.eulerAngles.y);
		Door_Open.flag = true;
		Engine.Touch(door.gameObject, player);
		Assert.True(SEplayr.mato);
		Engine.Step(300);
		Assert.Equal(45, door.DOOR_RIGHT.transform.eulerAngles.y, 0);
		Assert.Equal(270, door.DOOR_LEFT.transform.eulerAngles.y, 0);
	}

	[Fact]
	public void TouchingTheGoalFadesFor90FramesThenLoadsStage02()
	{
		Stage01 stage = Stage();
		Engine.Touch(stage.Player, stage.Goal);
		Assert.True(ivent.IsEventRunning);
		// After 90 frames the fade is at alpha 0.9 and nothing has loaded; the 91st frame loads
		// stage02 and lowers the event flag.
		Engine.Step(90);
		Assert.Null(Application.loadedLevelName);
		Assert.Equal(0.9f, stage.Maku.renderer.material.color.a, 3);
		Engine.Step();
		Assert.Equal("stage02", Application.loadedLevelName);
		Assert.False(ivent.IsEventRunning);
	}
}
