/*
 * While no event runs, walks forward at speed units per second and every 5 seconds faces a new
 * random heading about Y between -180 and 180 degrees.
 */
using UnityEngine;
[System.Serializable]
public class randomwalk : MonoBehaviour {
	public float kakudo; //ランダムな方向を入力
	public float speed = 3; //移動速さ
	private float timer;
	public void Start(){
		randMove();//ランダムな方向を出力
	}
	public void randMove(){
		kakudo=Random.Range(-180.0f,180.0f);
	}
	public void Update () {
		if(!(ivent.IsEventRunning)){
				int x = 0;
				Quaternion ro = transform.rotation;
				// ro.x is a raw quaternion component, not an angle in degrees.
				ro.x = x;
				transform.rotation = ro;
			

				timer += Time.deltaTime; //時間
				if(timer>5){	//5秒ごとに進行方向の回転角init.

					randMove();
					transform.rotation = Quaternion.AngleAxis(kakudo, Vector3.up);
					timer = 0;
				}
				else{
					transform.Translate(Vector3.forward*Time.deltaTime*speed);//進行
				}
			
		}
	}
}
