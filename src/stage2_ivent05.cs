/*
 * A plyer-tagged collider entering the trigger freezes gorira's X and Z position and sets flag and
 * ivent.IsEventRunning; each left click then raises Counter and starts finalize, which ends the
 * dialogue 0.5 s after the click that makes Counter equal MAX_Count, the second by default.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class stage2_ivent05 : MonoBehaviour {
	
	public GUITexture Texture_a; //GUITextureメソッド
	public GUIText Text_a; //GUITextメソッド
	public Texture2D normalTex;
	
	//テキスト用変数
	public int Counter = 0; //カウント
	public int MAX_Count = 2; //最大カウント
	public bool flag = false; //フラグ用
	
	//キャラＧＯ
	public GameObject gorira;
	
	//テクスチャー用変数
	public GameObject kamera_maku; //カメラ幕用
	public float maku_color = 0; //執拗用
	public void Start () {
		// gorira is the object tagged plyer, looked up once.
		gorira =  GameObject.FindWithTag("plyer");
	}
	
	//遷移外部文
	//落下したときの会話
	public void text () {
		//1つ目の会話
		if(Counter == 0){
			Text_a.guiText.text="うほ・・・（またトビラがあるな・・・）";
		}
		//2つ目の会話
		if(Counter == 1){
			// Assigning constraints replaces the whole mask, so this frees the X and Z position
			// frozen on entry and freezes X and Z rotation instead; finalize leaves it set.
			Text_a.guiText.text="うほほ（今度はどうやったら開くのだろう）";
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
