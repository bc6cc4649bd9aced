/*
 * Runs a click-through dialogue while flag is set: each left click raises Counter and starts
 * finalize, and each frame text and texture refresh the GUIText and GUITexture. Start sets
 * ivent.IsEventRunning at load, which pauses scripts that check it until finalize clears it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class stage02_ivent01 : MonoBehaviour {
	
	public GUITexture Texture_a; //GUITextureメソッド
	public GUIText Text_a; //GUITextメソッド
	public Texture2D normalTex;
	
	//テキスト用変数
	public int Counter = 0; //カウント
	public int MAX_Count = 4; //最大カウント
	public bool flag = false; //フラグ用
	
	//テクスチャー用変数
	public float colors = 0; //色用
	public GUITexture texture2d; //テクスチャーメソッド
	public GameObject kamera_maku; //カメラ幕用
	public float maku_color = 0; //執拗用
	public void Start () {
		ivent.IsEventRunning = true;
	}
	
	//遷移外部文
	//落下したときの会話
	public void text () {
		//1つ目の会話
		if(Counter == 0){
			Text_a.guiText.text="うほ・・・？（ここは・・・？）";
		}
		//2つ目の会話
		if(Counter == 1){
			Text_a.guiText.text="うほほほ?（地下の倉庫?）";
		}
		//3番目の会話
		if(Counter == 2){
			Text_a.guiText.text="うほほ？（このまま進めば脱出できるかな？）";
		}
	}
	
	public void texture () {
		Texture_a.guiTexture.texture = normalTex;
	}
	//会話終了の処理
	public IEnumerator finalize () {
		// The check runs when the coroutine starts, so the fourth click, with MAX_Count 4, ends
		// the dialogue; Counter 3 has no line, so the third line stays shown.
		if(Counter == MAX_Count){
			yield return new WaitForSeconds (0.5f);
			
			//会話終了
			flag = false;
			//移動可能をtrueに
			ivent.IsEventRunning = false;
			//このテキストを削除
			Destroy(gameObject);
			//効果音
			SEplayr.heel = true;
		}
	}
	
	//Update文
	public void Update () {
		
		if(flag == true){
			//マウス入力ー
			if (Input.GetMouseButtonDown(0)){
				//カウントを増やし会話を増やす
				Counter++;
				StartCoroutine(finalize());
			}
			text ();
			texture ();
		}
	}
}
