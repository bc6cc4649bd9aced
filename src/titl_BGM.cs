/*
 * Counts frames in flag and starts this object's audio once, on frame 380; BGM_Play and BGM_Stop
 * can also be called by name with SendMessage.
 */
using UnityEngine;

[System.Serializable]
public class titl_BGM : MonoBehaviour {
	public int flag = 0;
	// Use this for initialization
	public void Start () {
	
	}
	
	public void BGM_Play () {
		//音楽再生
		audio.Play();
	}

	public void BGM_Stop () {
		//音楽停止
		audio.Stop();
	}

		public void Update () {
		if(flag == 380){
		BGM_Play();
		
		
		}
		flag++;
		
		}
}
