/*
 * Controls the camera rig while no event or pause is active. Each frame a coroutine snaps this
 * object to the kameraiti marker and slerps the Main Camera 10% toward a point 2 units above the
 * player, starting from this object's rotation. Q snaps the camera and aims it straight at that
 * point. The scroll wheel moves the rig along its local z. Holding the mouse near the bottom or
 * top of the screen tilts it one degree per frame and shifts it 0.01 vertically.
 */
using UnityEngine;
using System.Collections;

public class mousukamera04 : MonoBehaviour {
	
	public Vector3 mouse;
	public GameObject kamera;
	public GameObject gorira;
	public GameObject kameraiti;
	public Vector3 diff;
	public GameObject kamerakaiten;
	public int kameraMIN_MAX;
	
	// Use this for initialization
	void Start () {
		kamera = GameObject.Find("Main Camera");
		gorira = GameObject.FindWithTag("plyer");
		kameraiti = GameObject.Find("kameraiti");
		kamerakaiten = GameObject.Find ("kamerakaiten");
	}
	
	//カメラの向きを変える関数
	void mukihenkan(){
		diff = gorira.transform.position-kamera.transform.position;
		diff.y+=2;
		// The start is this object's rotation, not the camera's, so the result is 10% of the way
		// from the rig to the target.
		kamera.transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(diff),0.1f);
	}
	
	//カメラをプレイヤーの視点にする
	IEnumerator FollowTargetRoutine(){
		transform.position=kameraiti.transform.position;
		yield return new WaitForSeconds(0);
		mukihenkan();
	}
	
	void mousek(){
		
		
		mouse= Input.mousePosition;
		mouse.z = 10;
		// Screen y counts pixels from the bottom: at 100 or below the pitch rises, at 400 or above
		// it falls.
		if(mouse.y<=100&&kameraMIN_MAX < 20){
			var aaa  = transform.eulerAngles.x + 1;
			var hhh = transform.eulerAngles;
			hhh.x = aaa;
			transform.eulerAngles = hhh;
			kameraMIN_MAX ++ ;
			var jjj = transform.position.y + 0.01f;
			var lll = transform.position;
			lll.y = jjj;
			transform.position = lll;
		}
		if(mouse.y>=400&&kameraMIN_MAX > -20){
			var ccc  = transform.eulerAngles.x - 1;
			var kkk = transform.eulerAngles;
			kkk.x = ccc;
			transform.eulerAngles = kkk;
			kameraMIN_MAX -- ;
			var ggg = transform.position.y - 0.01f;
			var ppp = transform.position;
			ppp.y = ggg;
			transform.position = ppp;
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		if(ivent.IsEventRunning==false&&ivent.pouse==false){
			StartCoroutine(FollowTargetRoutine());
			// Zeroed every frame before mousek runs.
			kameraMIN_MAX = 0;
			if (Input.GetKeyDown (KeyCode.Q)) {
				kameraMIN_MAX = 0;
				transform.position=kameraiti.transform.position;
				diff=gorira.transform.position-kamera.transform.position;
				diff.y+=2;
				kamera.transform.rotation=Quaternion.LookRotation(diff);
			}
			transform.Translate(new Vector3(0,0,Input.GetAxis("Mouse ScrollWheel")));
			mousek();
		}
	}
}
