/*
 * Runs a click-through dialogue scene after a fight. flag_up turns the player toward enemy and
 * sets flag, then Update shows the line for Counter each frame and each left click advances it.
 * Setting i_flag hands the frames to Black, which fades kamera_maku to black and then advances
 * Counter itself. Reaching MAX_Count makes finalize remove the GUI and load stage03.
 */
using UnityEngine;

[System.Serializable]
public class stage2_ivent07 : MonoBehaviour
{	
	public GUITexture Texture_a;
	public GUIText Text_a;
	public Texture2D normalTex;
	public int Counter;
	public int MAX_Count=5;
	public bool flag = false;
	public bool i_flag = false;
	public int count;
	public GameObject gorira;
	public GameObject enemy;
	public Vector3 diff;
	public GameObject kamera_maku;
	public float maku_color = 0.0f;
	public bool SE_01 = false;
	public bool SE_02 = false;
	public bool SE_03 = false;
	public virtual void  Start ()
	{
		gorira = GameObject.FindWithTag ("plyer");
	}
	public virtual void  text ()
	{
		//textを執筆
		if (Counter == 0) {
			Text_a.guiText.text = "チメイテキなエラーがハッセイしました・・・";
		}
		if (Counter == 1) {
			Object.Destroy (enemy);
			Text_a.guiText.text = "うほ！（やった！）";
		}
		if (Counter == 2) {
			// text runs every frame while Counter holds this value, so each SE flag lets its sound
			// request reach SEplayr only once.
			if (SE_01 == false) {
				SEplayr.stage02_ivent07_01 = true;
				SE_01 = true;
			}
			Text_a.guiText.text = "警備ロボがやられたようだな・・・";
		}
		if (Counter == 3) {
			Text_a.guiText.text = "うほっ！？（誰だ！？）";
		}
		if (Counter == 4) {
			if (SE_02 == false) {
				SEplayr.stage02_ivent07_02 = true;
				SE_02 = true;
			}
			Text_a.guiText.text = "私はこの動物園の園長だ。";
		}
		if (Counter == 5) {
			if (SE_03 == false) {
				SEplayr.stage02_ivent07_03 = true;
				SE_03 = true;
			}
			Text_a.guiText.text = "最終決戦と行こうじゃないか";
		}
		// With MAX_Count at 5, the click that brings Counter to 5 loads stage03, so steps 6 and 7
		// appear only if MAX_Count is raised in the Inspector.
		if (Counter == 6) {				
			Text_a.guiText.text = "うほ！（よし！決戦のバトルフイールドへ！）";
		}
		if (Counter == 7) {
			Text_a.guiText.text = string.Empty;
			i_flag = true;
		}
	}
	public virtual void  texture ()
	{
		// テクスチャを貼る
		Texture_a.guiTexture.texture = normalTex;
	}
	public virtual void  finalize ()
	{
		//最後に次のシーンに移る
		if (Counter == MAX_Count) {
			Destroy (Texture_a.guiTexture);
			Destroy (Text_a.guiText);
			Destroy (gameObject);
			flag = false;
			// Clearing ivent.IsEventRunning lets drow_item count again.
			ivent.IsEventRunning = false;
			Application.LoadLevel ("stage03");
		}
	}
	//画面を黒へフェードアウトさせます
	public virtual void  Black ()
	{
		// count is a frame counter that is never reset. Ninety frames of +0.01 give an alpha of
		// about 0.9, and a second fade would finish at once.
		if (count < 90) {
			Texture_a.guiTexture.texture = null;
			maku_color += 0.01f;
			kamera_maku.renderer.material.color = new Color (0, 0, 0, maku_color);
		}
		else if (count >= 90) {
			i_flag = false;
			Counter++;
			finalize ();
		}
		count++;
	}
	//ループです
	public virtual void  Update ()
	{
		if (flag == true) {
			if (Input.GetMouseButtonDown (0)) {
				Counter++;
				finalize ();
			}
			if (i_flag == false) {
				text ();
				texture ();
			}
			else if (i_flag == true) {
				Black ();
			}
		}
	}
	//シーン上から「flag」をONにします（flagがONにならないと何も起こらないようになってます）
	public virtual void  flag_up ()
	{
		diff = enemy.transform.position - gorira.transform.position;
		// The size check keeps LookRotation away from a zero vector. x is then forced to 270 after
		// the turn.
		if (diff.magnitude > 0.01f){
			gorira.transform.rotation = Quaternion.LookRotation(diff);
			Vector3 angles = gorira.transform.eulerAngles;
			angles.x = 270;
			gorira.transform.eulerAngles = angles;
        }
		flag = true;
		// ivent.IsEventRunning stays set while the scene runs, which pauses drow_item's timer.
		ivent.IsEventRunning = true;
	}
}
