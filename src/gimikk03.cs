/*
 * Sways yuka along Z while one is false, 60 frames at +0.1 then 60 at -0.1, before count resets. A
 * ball collision sets one, resets count, sets SEplayr.mato and destroys the ball, which ends the
 * sway.
 */
using UnityEngine;

[System.Serializable]
public class gimikk03 : MonoBehaviour {
	
	public bool one		= false;		//フラグ変数
	public int  count	= 0;		//カウント変数

	public GameObject yuka;		//ギミック用オブジェクト

	public void Start () {

	}
	
	public void Update () {

		//DEMO版のase開
		if(one == false){
			//3秒間Z+
			if(count < 60){
				yuka.transform.position += new Vector3(0 , 0 , 0.1f);
				count ++;
				
				//3秒間Z-
			}else if(count >= 60 && count < 120){
				yuka.transform.position += new Vector3(0 , 0 , -0.1f);
				count ++;
				
				//再設定
			}else if(count >= 120){
				count = 0;
			}
		}
		
		//的に当たった時（終了時）
		if(one == true){
			// Frames with count 0 through 20 each tilt this object -2 degrees on X, 42 degrees in
			// all, and the next frame destroys it.
			if(count <= 20){
				
				//20フレーム間に倒れる
				transform.eulerAngles += new Vector3(-2 , 0 , 0);
				
			}else{
				//フラグをfalseに
				one = false;
				//的を消す
				Destroy(gameObject);
			}
			count ++;
		}

	}

	public void OnCollisionEnter(Collision col){
		
		//弾に当たった時
		if(col.gameObject.tag == "ball"){
			//ギミック起動
			one = true;
			//カウントを0に
			count = 0;
			//音楽再生
			SEplayr.mato = true;
			//弾を消す
			Destroy(col.gameObject);
			
		}

	}

}
