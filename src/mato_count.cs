/*
 * On Start it finds the scene object named door2, and each ball-tagged collision sends Count_Up
 * with 1 to it.
 */
using UnityEngine;

[System.Serializable]
public class mato_count : MonoBehaviour {
	//的を倒したらカウントするスクリプト
	
	//ドア格納用オブジェクト変数
	//テスト用にドア2に格納しています
	public GameObject door;
	
	public void Start () {
		door = GameObject.Find("door2");
	}
	
	public void Update () {
		
	}
	
	public void OnCollisionEnter (Collision colobj) {
		//弾に当たった時
		if(colobj.gameObject.tag == "ball"){
			//Count_Up用関数を指定して呼び出し引数に1を渡す
			door.SendMessage("Count_Up" , 1);
			
		}
		
	}
	
}
