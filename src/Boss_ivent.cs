/*
 * Runs a click-through dialogue scene. Once flag_up turns the player toward enemy and sets flag,
 * Update shows the line for Counter each frame, and each left click advances Counter. Steps that
 * set i_flag hand the frames to Black, which fades kamera_maku to black and then advances Counter
 * itself. When Counter equals MAX_Count, finalize removes the GUI and loads "movie4_wolf".
 */
using UnityEngine;

[System.Serializable]
public class Boss_ivent : MonoBehaviour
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
	public virtual void  Start ()
	{
		// flag_up uses gorira, so Start must have run before the scene calls it.
		gorira = GameObject.FindWithTag ("plyer");
	}
	public virtual void  text ()
	{
		//textを執筆
		if (Counter == 0) {
			if (SE_01 == false) {
				SEplayr.stage03_ivent_Boss_01 = true;
				SE_01 = true;
			}
			Text_a.guiText.text = "まさか・・・この私が？";
		}
		if (Counter == 1) {
			Object.Destroy (enemy);
			Text_a.guiText.text = "うほほ！（僕こそが最強だ！）";
		}
		if (Counter == 2) {
			Text_a.guiText.text = "うほ！（さあ！愛する妻の元へ！）";
		}
		if (Counter == 3) {
			Text_a.guiText.text = string.Empty;
			i_flag = true;
		}
		if (Counter == 4) {
			Text_a.guiText.text = "私はこの動物園の園長だ。";
		}
		if (Counter == 5) {
			Text_a.guiText.text = "最終決戦と行こうじゃないか";
		}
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
			ivent.IsEventRunning = false;
			Application.LoadLevel ("movie4_wolf");
		}
	}
	//画面を黒へフェードアウトさせます
	public virtual void  Black ()
	{
		// count is never reset. The first fade therefore runs 90 frames of +0.01, reaching an
		// alpha of about 0.9, and any later fade goes straight to the else branch.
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
		// The size check keeps LookRotation away from a zero vector when both objects share a
		// position. After the turn, x is set to 270.
		if (diff.magnitude > 0.01f){
			gorira.transform.rotation = Quaternion.LookRotation(diff);
			Vector3 angles = gorira.transform.eulerAngles;
			angles.x = 270;
			gorira.transform.eulerAngles = angles;
        }
		flag = true;
		ivent.IsEventRunning = true;
	}
}
