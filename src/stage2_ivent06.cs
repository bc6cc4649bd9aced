/*
 * A plyer-tagged collider entering the trigger freezes gorira's X and Z position and sets flag and
 * ivent.IsEventRunning; each left click then raises Counter and starts finalize. When Counter
 * matches MAX_Count, finalize sends BGM_Boss to BGM before its 0.5 s wait, then frees movement,
 * destroys this object and sets SEplayr.heel.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class stage2_ivent06 : MonoBehaviour {
	
	public GUITexture Texture_a; //GUITextureメソッド
	public GUIText Text_a; //GUITextメソッド
	public Texture2D normalTex;
	
	//テキスト用変数
	public int Counter = 0; //カウント
	public int MAX_Count = 0; //最大カウント
	public bool flag = false; //フラグ用
	
	//キャラＧＯ
	public GameObject gorira;
	
	//リロードフラグ
	public bool r_flag = false;
	//リロードカウント
	public int r_count = 0;
	
	//テクスチャー用変数
	public GameObject kamera_maku; //カメラ幕用
	public float maku_color = 0; //執拗用
	
	//グローバル変数格納場所ローカル変数化
	public GameObject BGM;
	
	public void Start () {
		gorira =  GameObject.FindWithTag("plyer");
	}
	
	//遷移外部文
	//落下したときの会話
	public void text () {
		
		//1つ目の会話
		if(Counter == 0){
			//音楽停止
			BGM.SendMessage("BGM_Stop");
			// The BGM_Stop message just above is sent on each frame while Counter is 0 and flag is
			// set, not once.
			Text_a.guiText.text="ココカラサキハ・・・";
		}
		//2つ目の会話
		if(Counter == 1){
			// Setting constraints replaces the whole mask, freeing the X and Z position frozen on
			// entry and freezing X and Z rotation.
			Text_a.guiText.text="トオサナイ・・・\nオリニモドレ";
			//ゴリラのﾚｲﾔｰﾏｽｸを無効に（だが位置固定）
			gorira.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		}
	}
	
	public void texture () {
		Texture_a.guiTexture.texture = normalTex;
	}
	//会話終了の処理
	public IEnumerator finalize () {
		if(Counter == MAX_Count){
			//音楽再生
			BGM.SendMessage("BGM_Boss");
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
			
			texture ();
			text ();
		}
	}
	
	//衝突イベント
	//イベントを起動する
	public void OnTriggerEnter (Collider col) {
		if(col.gameObject.tag == "plyer"){
		
		//ゴリラｿﾝｻｸを有効に（固定解除）
		gorira.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
			//会話開始
			flag = true;
			//移動不可をfalseに
			ivent.IsEventRunning = true;
		}
	}
}
