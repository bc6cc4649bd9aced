/*
 * On Start it finds the scene object named door, and each time a ball-tagged collider enters this
 * trigger it sends Count_Up with 1 to that object.
 */
using UnityEngine;

[System.Serializable]
public class enemy_count : MonoBehaviour {
	//enemyを倒したらカウントするスクリプト
	
	//ドア格納用オブジェクト変数
	//テスト用にドア1に格納しています
	public GameObject door;
	
	public void Start () {
		door = GameObject.Find("door");
	}
	
	public void Update () {
		
	}
	
	public void OnTriggerEnter (Collider colobj) {
		//弾に当たった時
		if(colobj.gameObject.tag == "ball"){
			//Count_Up用関数を指定して呼び出し引数に1を渡す
			door.SendMessage("Count_Up" , 1);
			
		}

	}

}
