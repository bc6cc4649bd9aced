/*
 * Plays a short dialogue. Start marks the event as running at once, and while flag is set each
 * frame shows the line for Counter and each left click advances it. At MAX_Count a coroutine waits
 * half a second, then ends the event.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class stage03_ivent01 : MonoBehaviour
{	
	public GUITexture Texture_a;
	public GUIText Text_a;
	public Texture2D normalTex;
	public int Counter;
	public int MAX_Count=4;
	public bool flag = false;
	public float colors = 0.0f;
	public GUITexture texture2d;
	public GameObject kamera_maku;
	public float maku_color = 0.0f;
	public GameObject BGM;
	public bool SE_01 = false;
	public virtual void  Start ()
	{
		ivent.IsEventRunning = true;
	}
	public virtual void  text ()
	{
		//textを執筆

		if (Counter == 0) {
			// This SendMessage repeats every frame while Counter stays 0.
			BGM.SendMessage ("BGM_Boss");
			Text_a.guiText.text = "うほ!（お前を倒して妻に会いにいく！）";
		}
		if (Counter == 1) {
			if (SE_01 == false) {
				SEplayr.stage03_ivent01_01 = true;
				SE_01 = true;
			}
			Text_a.guiText.text = "ふふ、\nこの動物園最強である私園長に勝てるかな？";
		}
	}
	public virtual void  texture ()
	{
		// テクスチャを貼る
		Texture_a.guiTexture.texture = normalTex;
	}
	public virtual IEnumerator finalize ()
	{

		//最後にイベントを終了する
		if (Counter == MAX_Count) {
			// Counter is checked before the wait, so later clicks cannot stop the end. Destroy
			// takes effect after the frame, so the heel flag is still set.
			yield return new WaitForSeconds (0.5f);
			flag = false;
			ivent.IsEventRunning = false;
			Destroy (gameObject);
			SEplayr.heel = true;
		}
	}
	//ループです
	public virtual void  Update ()
	{
		if (flag == true) {
			if (Input.GetMouseButtonDown (0)) {
				Counter++;
				StartCoroutine (finalize ());
			}
			text ();
			texture ();
		}
	}
}
