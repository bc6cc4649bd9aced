using UnityEngine;

[System.Serializable]
public class kusokesi : MonoBehaviour {

	//弾を一定時間(今回は0.5秒)で消す

	// Use this for initialization
	public void Start () {
	// Every projectile with this script is removed 0.5 seconds after it spawns.
	Destroy(gameObject, 0.5f);
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
