using System;

[Serializable()]
public class text_ivent04 : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUITexture Texture_a;
	public UnityEngine.GUIText Text_a;
	public UnityEngine.Texture2D normalTex;
	public int Counter;
	public int MAX_Count = 5;
	public bool flag;
	public UnityEngine.GameObject gorira;
	public UnityEngine.GameObject enemy;
	public UnityEngine.Vector3 diff;
	public bool i_flag;
	public int count;
	public UnityEngine.GameObject kameraiti1;
	public UnityEngine.GameObject kameraiti2;
	public UnityEngine.GameObject kamera;
	public UnityEngine.GameObject door;
	public UnityEngine.GameObject kamera_maku;
	public float maku_color;

	public virtual void Start()
	{
	}

	public virtual void text()
	{
		if (this.Counter == 0)
		{
			this.Text_a.guiText.text = "まさか・・・\n飼育員長の私が倒されるとは・・・";
		}
		if (this.Counter == 1)
		{
			UnityEngine.Object.Destroy(this.enemy);
			this.Text_a.guiText.text = "うほ！（やった！）";
		}
		if (this.Counter == 2)
		{
			this.Text_a.guiText.text = "うほ（早く会いにいくよ我が妻よ）";
		}
		if (this.Counter == 3)
		{
			this.i_flag = true;
		}
		if (this.Counter == 4)
		{
			this.Text_a.guiText.text = "うほっ？（あそこから外に行けるのかな？）";
		}
	}

	public virtual void texture()
	{
		this.Texture_a.guiTexture.texture = this.normalTex;
	}

	public virtual void Gorl()
	{
		if (this.count < 240)
		{
			// Moving 1% of the remaining gap each frame eases the camera toward kameraiti2,
			// closing about 91% of it over 240 frames.
			this.diff = this.kameraiti2.transform.position - this.kamera.transform.position;
			this.diff /= 100;
			this.kamera.transform.position = this.kamera.transform.position + this.diff;
			this.diff = this.door.transform.position - this.kamera.transform.position;
			// Slerp clamps its factor of 10 to 1, so the camera faces door directly.
			this.kamera.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, UnityEngine.Quaternion.LookRotation(this.diff), 10);
		}
		this.count++;
		if (this.count >= 240)
		{
			this.Text_a.guiText.text = string.Empty;
			this.Texture_a.guiTexture.texture = null;
			// The fade runs from count 240, so from 0 the overlay is fully opaque after 100 frames
			// and stays dark until 400.
			this.maku_color += 0.01f;
			this.kamera_maku.renderer.material.color = new UnityEngine.Color(0, 0, 0, this.maku_color);
		}
		if (this.count >= 400)
		{
			this.maku_color = 0;
			this.kamera_maku.renderer.material.color = new UnityEngine.Color(0, 0, 0, this.maku_color);
			this.kamera.transform.position = this.kameraiti1.transform.position;
			this.diff = this.gorira.transform.position - this.kamera.transform.position;
			this.diff.y = this.diff.y + 2;
			this.kamera.transform.rotation = UnityEngine.Quaternion.LookRotation(this.diff);
			this.kamera_maku.renderer.material.color = new UnityEngine.Color(0, 0, 0, 0);
			this.diff = this.door.transform.position - this.gorira.transform.position;
			this.gorira.transform.rotation = UnityEngine.Quaternion.LookRotation(this.diff);
			int angleX = 270;
			UnityEngine.Vector3 angles = this.gorira.transform.eulerAngles;
			angles.x = angleX;
			this.gorira.transform.eulerAngles = angles;
			SEplayr.hyouzi = true;
			// Clearing i_flag and moving Counter to 4 stops Gorl being called, returning Update to
			// text and clicks.
			this.i_flag = false;
			this.Counter++;
		}
	}

	public virtual void finalize()
	{
		if (this.Counter == this.MAX_Count)
		{
			UnityEngine.Object.Destroy(this.Texture_a.guiTexture);
			UnityEngine.Object.Destroy(this.Text_a.guiText);
			UnityEngine.Object.Destroy(this.gameObject);
			this.flag = false;
			ivent.IsEventRunning = false;
		}
	}

	public virtual void Update()
	{
		bool on = true;
		if (this.flag == on)
		{
			// Clicks are ignored while Gorl runs, so only Gorl moves Counter from 3 to 4.
			if (UnityEngine.Input.GetMouseButtonDown(0) && !this.i_flag)
			{
				this.Counter++;
				this.finalize();
			}
			if (!this.i_flag)
			{
				this.text();
				this.texture();
			}
			else if (this.i_flag == on)
			{
				this.Gorl();
			}
		}
	}

	public virtual void flag_up()
	{
		this.diff = this.enemy.transform.position - this.gorira.transform.position;
		if (!(this.diff.magnitude <= 0.01f))
		{
			this.gorira.transform.rotation = UnityEngine.Quaternion.LookRotation(this.diff);
			int angleX = 270;
			UnityEngine.Vector3 angles = this.gorira.transform.eulerAngles;
			angles.x = angleX;
			this.gorira.transform.eulerAngles = angles;
		}
		this.flag = true;
		ivent.IsEventRunning = true;
	}

	public virtual void Main()
	{
	}
}
