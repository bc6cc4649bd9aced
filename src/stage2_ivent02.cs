/*
 * A plyer-tagged collider entering the trigger sets flag and ivent.IsEventRunning, starting a
 * dialogue where each left click raises Counter and starts finalize while text and texture refresh
 * each frame. Start also sets IsEventRunning as soon as the object loads.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class stage2_ivent02 : MonoBehaviour {
	
	public GUITexture Texture_a; //GUITextureメソッド
	public GUIText Text_a; //GUITextメソッド
	public Texture2D normalTex;
	
	//テキスト用変数
	public int Counter = 0; //カウント
	public int MAX_Count = 4; //最大カウント
	public bool flag = false; //フラグ用
	
	//ギミック用
	public GameObject cube1;
	public GameObject cube2;
	public GameObject cube3;
	
	//テクスチャー用変数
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
			Text_a.guiText.text="うほ!（広っ！）";
		}
		//2つ目の会話
		if(Counter == 1){
			Text_a.guiText.text="うほほ！！（多い！！）";
		}
		//3番目の会話
		if(Counter == 2){
			Text_a.guiText.text="うほほほうほ？\n（とりあえずウンコで倒せば道が開けるか？）";
		}
	}
	
	public void texture () {
		Texture_a.guiTexture.texture = normalTex;
	}
	//会話終了の処理
	public IEnumerator finalize () {
		// Acts only if Counter equals MAX_Count when the coroutine starts, 4 by default, so the
		// fourth click ends it; after 0.5 s it frees movement, destroys this object and cube1 to
		// cube3, and sets SEplayr.heel.
		if(Counter == MAX_Count){
			yield return new WaitForSeconds (0.5f);
			
			//会話終了
			flag = false;
			//移動可能をtrueに
			ivent.IsEventRunning = false;
			//このテキストを削除
			Destroy(gameObject);
			//ギミック2この破壊
			Destroy(cube1.gameObject);
			Destroy(cube2.gameObject);
			Destroy(cube3.gameObject);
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
	
	//衝突イベント
	//イベントを起動する
	public void OnTriggerEnter (Collider col) {
		if(col.gameObject.tag == "plyer"){
			//会話開始
			flag = true;
			//移動不可をfalseに
			ivent.IsEventRunning = true;
		}
	}
}
