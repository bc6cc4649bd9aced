/*
 * A spinning key pickup that starts a dialogue and camera cutscene when the player-tagged object
 * enters its trigger. While flag is set, the key is lifted to y 100 and each click advances
 * Counter. At Counter 1, i_flag switches Update to Door. Door pans the camera toward kameraiti2,
 * fades in the kamera_maku cover, then resets the camera and the player to face the door and bumps
 * Counter. At MAX_Count it removes the text object and itself, clears IsEventRunning and sets
 * SEplayr.heel.
 */
using UnityEngine;

public class kagi01 : MonoBehaviour {
	
	public GUITexture Texture_a;
	public GUIText Text_a;
	public GameObject Text_oj;
	public Texture2D normalTex;
	public int Counter;
	public int MAX_Count = 4;
	public bool flag = false;
	public bool i_flag = false;
	public int count;
	public GameObject kameraiti1;
	public GameObject kameraiti2;
	public GameObject kamera;
	public Vector3 diff;
	public GameObject gorira;
	public GameObject door;
	
	public GameObject kamera_maku;
	public float maku_color;
	
	void ShowMessage(){
		if(Counter == 0)
			Text_a.guiText.text = "うほ（この鍵は・・・）";
		if(Counter == 1)
			i_flag=true;
		if(Counter == 2){
			// Resets the cover that Door faded to opaque.
			maku_color = 0;
			kamera_maku.renderer.material.color = new Color(0,0,0,maku_color);
			Texture_a.guiTexture.texture = normalTex;
		Text_a.guiText.text = "うほほ？（あの扉の鍵じゃないか？）";
		}
		if(Counter == 3)
			Text_a.guiText.text = "うほほうほう！\n（あそこから外に脱出できるかもしれない）";
	}
	
	void texture(){
		Texture_a.guiTexture.texture = normalTex;
	}
	
	void finalize(){
		// With MAX_Count 4, one click starts the cutscene, Door adds one, and two more clicks
		// finish.
		if(Counter == MAX_Count){
			Destroy(Text_oj);
			flag = false;
			ivent.IsEventRunning =false;
			Destroy(this.gameObject);
			SEplayr.heel=true;
		}
	}
	
	void Door(){
		if(count <240){
			diff = kameraiti2.transform.position - kamera.transform.position;
			// Each frame the camera moves 1/100 of the remaining gap, so after 240 frames about 9%
			// (0.99^240) remains.
			diff /= 100;
			kamera.transform.position=kamera.transform.position+diff;
			diff = door.transform.position-kamera.transform.position;
			// Slerp clamps t to 1, so this is the look rotation toward the door regardless of the
			// start rotation.
			kamera.transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(diff),10);
		}
		count++;
		if(count >= 240){
			Text_a.guiText.text = string.Empty;
			Texture_a.guiTexture.texture = null;
			// Alpha rises 0.01 per frame from frame 240, so the cover is opaque by about frame
			// 340.
			maku_color += 0.01f;
			kamera_maku.renderer.material.color = new Color(0,0,0,maku_color);
			
		}
		// This runs once, because clearing i_flag stops Update from calling Door again.
		if(count >= 400){
			kamera.transform.position=kameraiti1.transform.position;
			diff=gorira.transform.position-kamera.transform.position;
			diff.y+=2;
			kamera.transform.rotation=Quaternion.LookRotation(diff);
			diff = door.transform.position -gorira.transform.position;
			gorira.transform.rotation=Quaternion.LookRotation(diff);
			var muki = 270;
			var Angle_y = gorira.transform.eulerAngles;
			Angle_y.x = muki;
			gorira.transform.eulerAngles=Angle_y;
			SEplayr.hyouzi=true;
			i_flag = false;
			Counter +=1;
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		var flag_ON = true;
		var yaw   = transform.eulerAngles.y + (1 * 1);
		var  Angle_y = transform.eulerAngles;
		Angle_y.y = yaw;
		transform.eulerAngles = Angle_y;
		
		if(flag == flag_ON){
			int y = 100;
			Vector3 P = transform.position;
			P.y = y;
			transform.position = P;
			
			// Clicks are ignored during the cutscene.
			if(Input.GetMouseButtonDown(0)&&i_flag == false){
				Counter+=1;
				finalize();
			}
			if(i_flag == false){
				ShowMessage();
				texture();
			}else if(i_flag == flag_ON)
				Door();
			
			
		}
	}
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag=="plyer"){
			// Sets the static Door_Open.flag and blocks the gameplay scripts through
			// IsEventRunning.
			Door_Open.flag=true;
			flag=true;
			ivent.IsEventRunning =true;
		}
	}
}
