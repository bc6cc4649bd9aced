/*
 * Runs a dialogue when the player-tagged collider enters. It freezes the player's X and Z
 * position, turns the player toward enemy and sets the shared event flag. While active, each frame
 * it stops player movement via SendMessage and shows the line for Counter. The fifth click starts
 * finalize, which after 0.5 s removes the text, the texture and this object, and clears
 * IsEventRunning.
 */
using UnityEngine;
using System.Collections;

public class text_ivent01 : MonoBehaviour {
	public GUITexture Texture_a;
	public GUIText Text_a;
	public Texture2D normalTex;
	public int Counter;
	public int MAX_Count=5;
	public bool flag = false;
	public GameObject gorira;
	public GameObject enemy;
	public Vector3 diff;
	
	// Use this for initialization
	void Start () {
		gorira = GameObject.Find("Gorilla");
	}
	
	void ShowMessage(){
		gorira.SendMessage("Sousa01_Move_Finalize");
		if(Counter == 0)
			Text_a.guiText.text = "うほ！\n（あれは！！）";
		if(Counter == 1)
			Text_a.guiText.text = "うほうほほっほー！\n（スタンガンを持っているじゃないか！！）";
		if(Counter == 2)
			Text_a.guiText.text = "うほほ・・・\n（あれじゃ近づけないじゃないか・・・）";
		if(Counter == 3)
			Text_a.guiText.text = "うほっ！\n（そうだ！）";
		if(Counter == 4){
			Text_a.guiText.text = "うほほ！！\n（僕にはうんこがあるじゃないか！！）";
			// Assigning constraints replaces them, so position is unfrozen here and only X and Z
			// rotation stay frozen.
			gorira.rigidbody.constraints=RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationZ;
		}
	}
	
	void texture(){
		Texture_a.guiTexture.texture = normalTex;
	}
	
	IEnumerator finalize(){
		// Checked right after each click's increment; below MAX_Count the coroutine ends at once.
		if(Counter == MAX_Count){
			yield return new WaitForSeconds(0.5f);
			Destroy(Texture_a.guiTexture);
			Destroy(Text_a.guiText);
			Destroy(this.gameObject);
			flag = false;
			ivent.IsEventRunning =false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		var flag_ON = true;
		
		if(flag == flag_ON){
			if(Input.GetMouseButtonDown(0)){
				Counter+=1;
				StartCoroutine(finalize());
			}
			ShowMessage();
			texture();
		}
	}
	
	void OnTriggerEnter(Collider col){
		if(col.tag == "plyer"){
			// Replaces any constraints, freezing horizontal position for the dialogue.
			gorira.rigidbody.constraints=RigidbodyConstraints.FreezePositionX|RigidbodyConstraints.FreezePositionZ;
			diff=enemy.transform.position-gorira.transform.position;
			if(diff.magnitude>0.01f){
				gorira.transform.rotation = Quaternion.LookRotation(diff);
				var yoko = 270;
				var Angle_y = gorira.transform.eulerAngles;
				Angle_y.x = yoko;
				gorira.transform.eulerAngles=Angle_y;
			}
			flag = true;
			ivent.IsEventRunning=true;
		}
	}
}
