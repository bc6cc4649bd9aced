using System;

[Serializable()]
public class text_ivent03 : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUITexture Texture_a;
	public UnityEngine.GUIText Text_a;
	public UnityEngine.Texture2D normalTex;
	public int Counter;
	public int MAX_Count = 7;
	public bool flag;
	public UnityEngine.GameObject gorira;
	public UnityEngine.GameObject enemy;
	public UnityEngine.Vector3 diff;
	public UnityEngine.GameObject Boss;
	public UnityEngine.GameObject BGM;
	public UnityEngine.GameObject cube;

	public virtual void Start()
	{
	}

	public virtual void text()
	{
		if (this.Counter == 0)
		{
			this.BGM.SendMessage("BGM_Stop");
			this.Text_a.guiText.text = "うほ！？（うほ！？）";
		}
		if (this.Counter == 1)
		{
			this.Text_a.guiText.text = "やれやれゴリラ君";
		}
		if (this.Counter == 2)
		{
			this.Text_a.guiText.text = "これ以上先にはいかせないよ";
		}
		if (this.Counter == 3)
		{
			this.Text_a.guiText.text = "さあ、自分の檻に戻りなさい";
		}
		if (this.Counter == 4)
		{
			this.Text_a.guiText.text = "私は飼育員長と呼ばれていてね";
		}
		if (this.Counter == 5)
		{
			this.Text_a.guiText.text = "そう簡単には倒せないよ";
		}
		if (this.Counter == 6)
		{
			this.BGM.SendMessage("BGM_Boss");
			this.Text_a.guiText.text = "うほ！（それでも僕は負けない！）";
			this.gorira.rigidbody.constraints = UnityEngine.RigidbodyConstraints.FreezeRotationX | UnityEngine.RigidbodyConstraints.FreezeRotationZ;
		}
	}

	public virtual void texture()
	{
		this.Texture_a.guiTexture.texture = this.normalTex;
	}

	public virtual void finalize()
	{
		if (this.Counter == this.MAX_Count)
		{
			UnityEngine.Object.Destroy(this.Texture_a.guiTexture);
			UnityEngine.Object.Destroy(this.Text_a.guiText);
			this.Boss.SendMessage("flag_up");
			UnityEngine.Object.Destroy(this.cube.gameObject);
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
			// finalize runs right after the increment, so the closing click is handled before text
			// and texture redraw.
			if (UnityEngine.Input.GetMouseButtonDown(0))
			{
				this.Counter++;
				this.finalize();
			}
			this.text();
			this.texture();
		}
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider col)
	{
		if (col.tag == "plyer")
		{
			this.gorira.rigidbody.constraints = UnityEngine.RigidbodyConstraints.FreezePositionX | UnityEngine.RigidbodyConstraints.FreezePositionZ;
			this.diff = this.enemy.transform.position - this.gorira.transform.position;
			// The turn is skipped within 0.01 because LookRotation needs a non-zero direction;
			// afterwards X is forced to 270 degrees.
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
	}

	public virtual void Main()
	{
	}
}
