/*
 * Drives the player's throwing while the static ivent flags show no event or pause. Each frame it
 * redraws the gauge and turns the player-tagged object toward the mouse after a half-second delay.
 * Pressing the button aims it at a raycast hit, and releasing it spawns a projectile 0.3 s later
 * at a cost of 20 gauge. Puu_Hell refills the gauge up to MAX_gerge. During an event or pause the
 * gauge textures are cleared instead.
 */
using UnityEngine;
using System.Collections;

public class PoopThrower : MonoBehaviour {
	
	public GameObject Projectile;
	public Vector3 mouse;
	public GameObject gorira;
	public Vector3 diff;
	public float MAX_gerge = 200;
	public float NOW_gerge = 200;
	public GUITexture unnko;
	public GUITexture unnko_soto;
	public Texture unnko_nai_t;
	public Texture unnko_soto_t;
	public RaycastHit hit;
	
	// Use this for initialization
	void Start () {
		gorira = GameObject.FindWithTag("plyer");
	}
	
	void puu_gerge(){
		unnko.texture=unnko_nai_t;
		unnko_soto.texture=unnko_soto_t;
		if(NOW_gerge/MAX_gerge*100>0){
			Rect inset = unnko.pixelInset;
			// The inset height is the gauge as a percentage in pixels: with MAX_gerge 200 and
			// NOW_gerge 140 it becomes 70. While the ratio is zero or below, the previous height
			// stays.
			inset.height =NOW_gerge/MAX_gerge*100;
			unnko.pixelInset = inset;
		}
	}
	
	IEnumerator RotateTowardMouse(){
		yield return new WaitForSeconds(0.5f);
		mouse = Input.mousePosition;
		// ScreenToWorldPoint needs a depth, so z is set 10 units in front of the camera.
		mouse.z = mouse.z+10;
		mouse = Camera.main.ScreenToWorldPoint(mouse);
		diff = mouse-gorira.transform.position;
		if(diff.magnitude>0.01f){
			gorira.transform.rotation = Quaternion.LookRotation(diff);
			var yoko = 270;
			var Angle_y = gorira.transform.eulerAngles;
			// LookRotation sets the yaw, then pitch is overwritten with 270 while y and z are kept
			// from the look rotation.
			Angle_y.x = yoko;
			gorira.transform.eulerAngles=Angle_y;
		}
	}
	
	IEnumerator hassya(){
		yield return new WaitForSeconds(0.3f);
		Instantiate(Projectile, transform.position, transform.rotation);
		NOW_gerge-=20;
		SEplayr.puu=true;
	}
	void Ray_point(){
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if (Physics.Raycast (ray, out hit)) {
			diff = hit.transform.position-gorira.transform.position;
			if(diff.magnitude>0.01f){
				gorira.transform.rotation = Quaternion.LookRotation(diff);
				var yoko = 270;
				var Angle_y = gorira.transform.eulerAngles;
				Angle_y.x = yoko;
				gorira.transform.eulerAngles=Angle_y;
			}
		}
	}
	
	public void Puu_Hell(int kaihuku){
		NOW_gerge+=kaihuku;
		if(NOW_gerge >= MAX_gerge)
			NOW_gerge=MAX_gerge;
	}
	
	void Ivent(){
		unnko.texture = null;
		unnko_soto.texture=null;
	}
	
	// Update is called once per frame
	void Update () {
		bool sousa_flag = true;
		if(ivent.IsEventRunning==false&&ivent.pouse == false){

			puu_gerge();
			// A new coroutine starts every frame, so each turn lands half a second after the frame
			// that queued it.
			StartCoroutine(RotateTowardMouse());
			if(Input.GetMouseButtonDown(0)&&NOW_gerge>0){
				Ray_point();
			}
			if(Input.GetMouseButtonUp(0)&&NOW_gerge>0){
				StartCoroutine(hassya());
			}
		}
		// sousa_flag is true, so this runs whenever either static flag is set.
		if(ivent.IsEventRunning==sousa_flag||ivent.pouse==sousa_flag)
			Ivent();
		
	}
}
