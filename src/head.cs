/*
 * While a plyer-tagged collider is inside this trigger, each frame destroys target; leaving the
 * trigger clears isEnable.
 */
using UnityEngine;

[System.Serializable]
public class head : MonoBehaviour {
	public GameObject target;
	bool isEnable = false;
	public void Update () {
		if(isEnable == true) Destroy(target);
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
