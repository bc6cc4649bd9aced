using UnityEngine;

[System.Serializable]
public class stage2_ivent04 : MonoBehaviour {
	
	public int count = 0;
	
	public int MAX_count = 0;
	
	public int wark_count = 0; //カウント変数
	
	public void Start () {
	}

	/// <summary>
	/// Other scripts add to count through SendMessage("Count_Up", n).
	/// </summary>
	public void Count_Up(int count_up) {
			
			//ここに来た引数を足して、格納する
			count += count_up;
		}
	
	public void Update () {
		
		//カウントが0、原点になった時
		if(count >= MAX_count){
			//扉が動く環境構文
			if(wark_count <= 280 && wark_count >= 60){
				//XをXを0.1アップ
				transform.position += new Vector3(0.1f , 0 , 0);
			}
			//カウント増やし
			wark_count ++;
		}
		// wark_count only reaches 1 once the count is met, so the sound plays once, as the door
		// begins.
		if(wark_count == 1){
			SEplayr.hyouzi = true;
		}
	}

}
