/*
 * While a plyer-tagged collider is inside the trigger and target is not at this exact spot, each
 * frame turns this object toward target.
 */
using UnityEngine;

[System.Serializable]
public class tuiseki : MonoBehaviour { 
	public GameObject target;  //マップ上での対象(ゴリラ)の場所取得
	public float speed = 1.0f;   //対象谷Obj.の速度
	public float gravity = 20.0f;  //重力（敵ロボをマップ上に設置するに必要）
	/// <summary>
	/// Set on plyer trigger entry and cleared on exit; gates the turn in Update.
	/// </summary>
	bool isEnable = false;


	
	public void Update () {
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
		// The turn aims at target's X and Z at this object's own height, so it only yaws; the
		// Slerp factor is Time.time*0.1, capped at 1, so at 2 s each frame closes 20% of the gap
		// and from 10 s on it snaps.
		Vector3 moveDir = Vector3.zero;  //moveDir、ローカルで移動距離を表す変数として設定。
		//敵を止める処理

			
			//0.敵が捉えるオブジェクトの位置が（距離）が0ではない時
			if((isEnable == true) && Vector3.Distance(transform.position,target.transform.position) != 0){
				//1.対象座標指定。角度変化の際に余計な動作が加わらないように。
				Vector3 v = new Vector3(target.transform.position.x,this.transform.position.y, target.transform.position.z);
				//2.自分と追跡対象の位置の差から、自分が追跡対象の方を向くための角度を計算
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (v - this.transform.position), Time.time * 0.1f);
				//3.前方向（進む方向）に速度を加えて前進
				moveDir += transform.forward * 1;
				moveDir.y -= gravity * Time.deltaTime; // 4) 重力分の力を毎秒加算
			}
	}

	public void OnTriggerEnter(Collider colobj) {
		// プレイヤーの検知
		if (colobj.tag == "plyer") {
			isEnable = true;
		}
	}

	// プレイヤーが検知範囲から離れた時
	public void OnTriggerExit(Collider colobj) {
			if (colobj.tag == "plyer") isEnable = false;
	}
}
