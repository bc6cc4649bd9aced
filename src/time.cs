using UnityEngine;

[System.Serializable]
public class time : MonoBehaviour {

	[System.NonSerialized]
	public static float myTimer = 1000;
	public GUIText screen_scor;
	public float screen_width		= 0;
	public float screen_height		= 0;
	public int igame_over			= 0;
	
	public void Size () {		
		//解像度取得
		screen_width = Screen.width;
		screen_height = Screen.height;
		
		//解像度別位置調整x
		screen_scor.pixelOffset = new Vector2(screen_width/6, screen_scor.pixelOffset.y);
		// Height divided by 500 puts the text about 1 to 2 pixels from the bottom edge.
		screen_scor.pixelOffset = new Vector2(screen_scor.pixelOffset.x, screen_height/500);
		
	}
	
	//イベント中だぞ
	public void Ivent () {
		// Moving it twice the screen width to the right takes the timer off screen during events.
		screen_scor.pixelOffset = new Vector2(screen_width*2, screen_scor.pixelOffset.y);
		
	}
	
	
	public void Update () {
		
		//フラグがfalseだったら
		if(ivent.IsEventRunning == false){
			
			//解像度別位置調整
			Size ();
			
			// The timer only counts down while ivent.IsEventRunning is false, so dialogue and events stop the
			// clock.
			if(myTimer > 0){
				
				//タイマー式
				myTimer -= Time.deltaTime;
				//テキスト表記
				guiText.text = "TIME" + myTimer.ToString("f0") + "s";
			}
			
			//制限時間を過ぎた時
			if(myTimer <= 0){
				//タイム再設定
				myTimer = 1000;
				
				// igame_over picks the game-over scene; values other than 0 to 2 load nothing.
				if(igame_over == 0){
					//ﾓﾆﾀ商会へ
					Application.LoadLevel("gameover");
				}
				if(igame_over == 1){
				//資源研へ
					Application.LoadLevel("gameover_2");
				}
				if(igame_over == 2){
					//アントアイランドへ
					Application.LoadLevel("gameover_3");
				}
			}
		}
		
		//会話中、ポーズ中
		if(ivent.IsEventRunning == true || ivent.pouse == true){
			//解像度別位置調整
			Ivent ();
		}
	}
	
}
