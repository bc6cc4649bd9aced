/*
 * Handles player control while no event or pause runs. WASD is read relative to the camera, the
 * transform is moved, and jumps get a steadily growing global gravity. A per-frame coroutine
 * drives animations through the shared zyoutai state. Right click toggles pause when no event
 * runs, stopping time and darkening kamera_maku. Floor contact ends a jump. Enemy contact costs
 * one Life, knocks the player back and tints the body red, unless a wall trigger is touched or the
 * 60-frame cooldown in delay is running.
 */
using UnityEngine;
using System.Collections;

public class sousa02 : MonoBehaviour {
	
	public Vector3 diff;
	public Vector3 kamerasyoumen;
	public Vector3 kameraright;
	public Vector3 moveDirection;
	public int MoveSpeed;
	public int Acceleration;
	public bool junpflag;
	public float jumptime = 1;
	public int wolk_count;
	public GameObject kamera_maku;
	public GUIText pouse;
	public float kamera_maku_color;
	public int zyoutai;
	public bool kabe;
	public int delay = 60;
	public GameObject body;
	public GameObject BgmObject;
	public GameObject Life;
	
	// Use this for initialization
	void Start () {
		kamera_maku = GameObject.Find("kamera_maku");
		body = GameObject.Find("Gorilla(1)");
		
	}
	
	//まっすぐ進むときだけ加速
	void Wolk_kasoku(){
		// Capped at 20.
		if(Acceleration<20)Acceleration+=1;
	}
	
	//歩く音
	void Wolk_Sound(){
		if(wolk_count >= 10 && junpflag == false){
			SEplayr.wolk=true;
			wolk_count=0;
		}
		
	}
	
	void kaiten(){
		if(Input.GetKey (KeyCode.W)){
			Wolk_Sound();
			Wolk_kasoku();
			transform.position+=moveDirection/MoveSpeed;
			// W moves twice: with MoveSpeed 100 and Acceleration 20 the frame step is
			// moveDirection/100 plus moveDirection/80.
			transform.position+=moveDirection/(MoveSpeed-Acceleration);
		}else if(Input.GetKey (KeyCode.S)){
			Wolk_Sound();
			transform.position+=moveDirection/MoveSpeed;
			}
		if(Input.GetKey (KeyCode.D)){
			Wolk_Sound();
			transform.position+=moveDirection/MoveSpeed;
		}else if(Input.GetKey (KeyCode.A)){
			Wolk_Sound();
			transform.position+=moveDirection/MoveSpeed;
		}
		// Counts every frame, so after standing still the first step sounds at once; while walking
		// it sounds every 10 frames.
		wolk_count++;
	}
	
	
	void Sousa_spd(){
		MoveSpeed=100;
		if((Input.GetKey (KeyCode.W)&&Input.GetKey (KeyCode.D))||
		   (Input.GetKey (KeyCode.W)&&Input.GetKey (KeyCode.A))||
		   (Input.GetKey (KeyCode.S)&&Input.GetKey (KeyCode.D))||
		   (Input.GetKey (KeyCode.S)&&Input.GetKey (KeyCode.A))){
			// Diagonals divide each step by 1000 instead of 100, since moveDirection already
			// combines both axes.
			MoveSpeed =1000;
		}
	}
	
	//ジャンプ
	void HandleJump(){
		var junp_flag = true;
		// A jump needs the left button up so it can't start mid-throw.
		if(Input.GetKey (KeyCode.Space)&&Input.GetMouseButton(0)==false&&junpflag == false){
			SEplayr.jump=true;
			junpflag = true;
			rigidbody.velocity=new Vector3(moveDirection.x*15,15,moveDirection.z*15);
		}
		if(junpflag==junp_flag){
			// Physics.gravity is global; jumptime grows 0.1 per frame, so the eleventh jumping
			// frame uses -19.62.
			Physics.gravity = new Vector3(0,-9.81f*jumptime,0);
			jumptime+=0.1f;
		}
		if(junpflag==false){
			// On the ground, velocity is overwritten every frame with 15× the horizontal input and
			// a fixed -10 fall.
			rigidbody.velocity=new Vector3(moveDirection.x*15,-10,moveDirection.z*15);
		}
	}
	
	void kameramuki(){
		
		kamerasyoumen = Camera.main.transform.TransformDirection (Vector3.forward);//0,0,1
		kameraright = Camera.main.transform.TransformDirection (Vector3.right);//1,0,0
		moveDirection = Input.GetAxis ("Horizontal") * kameraright + Input.GetAxis ("Vertical") * kamerasyoumen;
		moveDirection.y=0;
	}
	
	void Pouse(){
		// Toggles 0 and 1: 0 to 1 pauses, 1 to 0 resumes.
		kamera_maku_color=(kamera_maku_color+1)%2;
		moveDirection *= 0;
		if(kamera_maku_color == 1){
			BgmObject.SendMessage("BGM_Stop");
			Time.timeScale =0;
			ivent.pouse = true;
			
		}
		else{
			BgmObject.SendMessage("BGM_Play");
			ivent.pouse = false;
			Time.timeScale =1;
		}
		kamera_maku.renderer.material.color = new Color(0,0,0,kamera_maku_color*0.5f);
		pouse.guiText.color = new Color(255,255,255,kamera_maku_color*1);
	}
	
	IEnumerator Sousa_Animation(){
		var wolk_flag01 = true;
		if(Input.GetKey (KeyCode.D) == wolk_flag01 ||
		   Input.GetKey (KeyCode.A) == wolk_flag01 ||
		   Input.GetKey (KeyCode.W) == wolk_flag01 ||
		   Input.GetKey (KeyCode.S) == wolk_flag01){
			// States 3 and above (jump, throw) are not replaced by walk or idle.
			if(zyoutai<3) zyoutai =2;
		}else{
			if(zyoutai<3)
				zyoutai=1;
		}
		if(Input.GetKey (KeyCode.Space)&&Input.GetMouseButton(0)==false)
			zyoutai =3;
		// Left press starts the wind-up (4), release plays the throw (6).
		if(Input.GetMouseButtonDown(0))
			zyoutai =4;
		if(Input.GetMouseButtonUp(0))
			zyoutai=6;
		switch (zyoutai)
		{
		case 1:
			animation.CrossFade("Idleg");
			break;
		case 2:
			animation.CrossFade("Gwalk");
			break;
		case 3:
			animation.CrossFade("jump2");
			yield return new WaitForSeconds(0.5f);
			zyoutai =1;
			break;
		case 4:
			animation.CrossFade("New throw02_1",0.1f);
			yield return new WaitForSeconds(0.25f);
			// A release within 0.25 s has set 6, which is kept; otherwise the held-throw pose 5
			// follows. Several started coroutines share zyoutai.
			if(zyoutai!=6) zyoutai =5;
			break;
		case 5:
			animation.CrossFade("New throw02_1_1",0.1f);
			break;
		case 6:
			animation.CrossFade("New throw02_2",0.1f);
			yield return new WaitForSeconds(0.25f);
			zyoutai =2;
			break;
		}
		
	}
	
	int Sousa_Delay(){
		return delay;
	}
	
	/// <summary>
	/// text_ivent01 sends this every dialogue frame to stop movement.
	/// </summary>
	void Sousa01_Move_Finalize(){
		moveDirection *=0;
	}
	
	// Update is called once per frame
	void Update () {
		var key_flag = true;
		if(ivent.IsEventRunning==false&&ivent.pouse==false){
			if(Input.GetMouseButton(0)==key_flag||Input.GetMouseButton(1)==key_flag)
				moveDirection*=0;
			if(Input.GetMouseButton(0)==false){
				kameramuki();
				if(junpflag==false){
					Sousa_spd();
					kaiten();
				}else if(junpflag==key_flag){
					MoveSpeed=200;
					kaiten ();
				}
			}
			HandleJump();
			StartCoroutine(Sousa_Animation());
			delay+=1;
			// delay counts frames since the last hit; from 61 the red tint clears, and only while
			// play runs.
			if(delay>=61)body.renderer.material.color = Color.white;
		}
		if(ivent.IsEventRunning==false&&Input.GetMouseButtonDown(1)){
			Pouse();}
	}
	
	//オブジェクトが衝突したとき
	void OnCollisionEnter(Collision col){
		//床と衝突したとき
		if(col.gameObject.tag == "floor"){
			// Restores a global gravity of -12.1 and resets the jump ramp.
			Physics.gravity = new Vector3(0,-12.1f,0);
			jumptime = 1;
			junpflag = false;
		}
		//敵と衝突したとき-->Lifeクラスに通信
		if(col.gameObject.tag == "enemy" && kabe==false && delay >60){
			SEplayr.enemy=true;
			Life.SendMessage("Life_Down",1);
			delay =0;
			body.renderer.material.color = Color.red;
			diff = col.transform.position -transform.position;
			diff.y=0;
			// Pushes the player back by twice the horizontal offset to the enemy.
			if(kabe==false)gameObject.transform.position -= diff*2;
		}
		
	}
	
	void OnTriggerStay(Collider colobj){
		// Stays true while inside any wall trigger, which blocks enemy damage.
		if(colobj.gameObject.tag == "kabe" || colobj.gameObject.tag == "siro_kabe")
			kabe =true;
	}
	
	void OnTriggerExit(Collider colobj){
		if(colobj.gameObject.tag == "kabe" || colobj.gameObject.tag == "siro_kabe")
			kabe =false;
	}
}
