/*
 * Holds the player's life count fv, starting at 3, and keeps three on-screen icons in step with
 * it. Other objects change fv through Life_Down and Life_Up, for example hell via SendMessage;
 * each Update re-places the icons and updates their textures unless an event is running, and
 * pushes them off-screen during an event or pause. At fv 0 it sets time.myTimer to 1000 and loads
 * the game-over scene picked by igame_over.
 */
using System;

[Serializable()]
public class life : UnityEngine.MonoBehaviour
{
	public int fv = 3;
	public UnityEngine.GameObject banana1;
	public UnityEngine.GameObject banana2;
	public UnityEngine.GameObject banana3;
	public UnityEngine.Texture zerolife;
	public UnityEngine.Texture lifes;
	public float screen_width;
	public float screen_height;
	public UnityEngine.GUITexture screen_banana1;
	public UnityEngine.GUITexture screen_banana2;
	public UnityEngine.GUITexture screen_banana3;
	public int igame_over;

	public virtual void Start()
	{
	}

	public virtual void Life_Down(int down)
	{
		this.fv -= down;
	}

	public virtual void Life_Up(int up)
	{
		// The cap is tested before adding, so at fv 2 Life_Up(1) gives 3 while at fv 3 it changes
		// nothing.
		if (this.fv < 3)
		{
			this.fv += up;
		}
	}

	public virtual void lifepixe()
	{
		this.screen_width = UnityEngine.Screen.width;
		this.screen_height = UnityEngine.Screen.height;
		UnityEngine.Rect inset3 = this.screen_banana3.pixelInset;
		// All three icons share one inset, a quarter screen width left and height/2.8 down;
		// 1280x720 gives x -320 and y about -257.
		inset3.x = this.screen_width / -4;
		this.screen_banana3.pixelInset = inset3;
		inset3 = this.screen_banana3.pixelInset;
		inset3.y = this.screen_height / -2.8f;
		this.screen_banana3.pixelInset = inset3;
		UnityEngine.Rect inset2 = this.screen_banana2.pixelInset;
		inset2.x = this.screen_width / -4;
		this.screen_banana2.pixelInset = inset2;
		inset2 = this.screen_banana2.pixelInset;
		inset2.y = this.screen_height / -2.8f;
		this.screen_banana2.pixelInset = inset2;
		UnityEngine.Rect inset1 = this.screen_banana1.pixelInset;
		inset1.x = this.screen_width / -4;
		this.screen_banana1.pixelInset = inset1;
		inset1 = this.screen_banana1.pixelInset;
		inset1.y = this.screen_height / -2.8f;
		this.screen_banana1.pixelInset = inset1;
		// Each level sets only the icons that change at that step, so the icons rely on fv passing
		// through 3, 2, 1 and 0 in turn.
		if (this.fv == 3)
		{
			this.banana3.guiTexture.texture = this.lifes;
		}
		if (this.fv == 2)
		{
			this.banana2.guiTexture.texture = this.lifes;
			this.banana3.guiTexture.texture = this.zerolife;
		}
		if (this.fv == 1)
		{
			this.banana2.guiTexture.texture = this.zerolife;
		}
		if (this.fv == 0)
		{
			this.banana1.guiTexture.texture = this.zerolife;
			time.myTimer = 1000;
			if (this.igame_over == 0)
			{
				UnityEngine.Application.LoadLevel("gameover");
			}
			if (this.igame_over == 1)
			{
				UnityEngine.Application.LoadLevel("gameover_2");
			}
			if (this.igame_over == 2)
			{
				UnityEngine.Application.LoadLevel("gameover_3");
			}
		}
	}

	public virtual void Ivent()
	{
		UnityEngine.Rect inset1 = this.screen_banana1.pixelInset;
		// Moves the icons two screen widths off to the right to hide them during events or pause.
		// lifepixe restores them once ivent.IsEventRunning is false.
		inset1.x = this.screen_width * 2;
		this.screen_banana1.pixelInset = inset1;
		UnityEngine.Rect inset2 = this.screen_banana2.pixelInset;
		inset2.x = this.screen_width * 2;
		this.screen_banana2.pixelInset = inset2;
		UnityEngine.Rect inset3 = this.screen_banana3.pixelInset;
		inset3.x = this.screen_width * 2;
		this.screen_banana3.pixelInset = inset3;
	}

	public virtual void Update()
	{
		// With pause set and no event, both branches run in one frame: lifepixe places the icons,
		// then Ivent moves them away.
		if (!ivent.IsEventRunning)
		{
			this.lifepixe();
		}
		bool on = true;
		if (ivent.IsEventRunning == on || ivent.pouse == on)
		{
			this.Ivent();
		}
	}

	public virtual void Main()
	{
	}
}
