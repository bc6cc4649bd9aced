using UnityEngine;
using System.Collections;

[System.Serializable]
public class attack : MonoBehaviour {
	public GameObject target; // 追跡するオブジェクト
	public GameObject prefab;
	public GameObject hatu;
	
	bool isEnable = false;
	bool kirikae = false;
	public Vector3 diff;
	public void Update () {
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController)); //コンポーネント取得
		if(ivent.IsEventRunning == true) isEnable = false;
	}

	/// <summary>
	/// As a coroutine this fires once at once and then every 2 seconds until exit or ivent.IsEventRunning
	/// clears isEnable.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colobj) {
		// プレイヤーの検知
		if (colobj.tag == "plyer") {
			isEnable = true;
			while (isEnable == true){
				fired();
				yield return new WaitForSeconds(2);
			}
		}
	}
	//プレイヤーが検知範囲から離れたら
	public void OnTriggerExit(Collider colobj) {
		// Clearing the flag ends the firing loop after its current 2-second wait.
		if (colobj.tag == "plyer") isEnable = false;
	}
	/// <summary>
	/// Only X and Z are scaled by 20; the Y gap to the target is kept as it is, so the shot's
	/// vertical speed does not grow with distance.
	/// </summary>
	public void fired(){
	GameObject bullet = Instantiate(prefab, this.hatu.transform.position, Quaternion.identity) as GameObject;
		diff = target.transform.position - this.hatu.transform.position;
		Quaternion look = Quaternion.LookRotation(diff);

		diff.x = diff.x*20;
		diff.z = diff.z*20;

		bullet.rigidbody.velocity = diff;
	
	}

}
