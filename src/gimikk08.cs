/*
 * While enemy exists, each frame moves it to this object's X and Z and zeroes its X and Z
 * rotation. Once enemy is gone this sinks 0.05 per frame while count is at most 100, and only then
 * do ball hits start the tip-over.
 */
using UnityEngine;

[System.Serializable]
public class gimikk08 : MonoBehaviour {
	
	public bool one		= false;		//フラグ変数
	public int  count	= 0;		//カウント変数
	
	public GameObject enemy;

	public void Start () {

	}
	
	public void Update () {

		//死ぬまで
		if( enemy != null){
			//ギミック位置設定
			enemy.transform.position = new Vector3(transform.position.x, enemy.transform.position.y, enemy.transform.position.z);
			enemy.transform.position = new Vector3(enemy.transform.position.x, enemy.transform.position.y, transform.position.z);
			//分かりやすいように回転角を0に
			enemy.transform.eulerAngles = new Vector3(0, enemy.transform.eulerAngles.y, enemy.transform.eulerAngles.z);
			enemy.transform.eulerAngles = new Vector3(enemy.transform.eulerAngles.x, enemy.transform.eulerAngles.y, 0);
		}

		//死んだら
		if( enemy == null){
			//ギミックを落とす
			if(count <= 100){
				transform.position += new Vector3(0 , -0.05f , 0);
			}
			count ++;
		}
		
		//的に当たった時（終了時）
		if(one == true){
			// After a hit both blocks raise count, 2 per frame, so the tilt runs 10 frames for -20
			// degrees in all, and the sinking also runs alongside it.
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
		
		//死んでいて弾に当たった時
		if( enemy == null && col.gameObject.tag == "ball"){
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
