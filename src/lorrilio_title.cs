/*
 * Counts frames in flag, setting SEplayr.title on frame 140.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class lorrilio_title : MonoBehaviour {

	public GameObject bgm;
	public TextMesh text1;
	public TextMesh text2;
	public int flag = 0;

	public void Start () {

	}

	//タイトルのカメラ移動
	public IEnumerator Title_Kamera () {
		yield return new WaitForSeconds(5);

		//Z-10までカメラを進める
		if(transform.position.z <= -10){
			transform.position += new Vector3(0 , 0 , 0.1f);
		}

		//タイトル表示
		if(transform.position.z >= -20){
			text1.text = "GORILLA ESCAPE";
			text2.text = "<START:PLESS CLICK>";
		}
	}

	public void Update () {
		// A new coroutine starts every frame, so from about 5 s in one ends each frame, stepping z
		// by 0.1 until it passes -10.
		StartCoroutine(Title_Kamera());
		if(flag == 140){
			SEplayr.title = true;
		}
		flag++;
	}
}
