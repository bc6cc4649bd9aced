/*
 * While flag is set, each left click raises Counter and the GUIText on this object shows the line
 * for that count, from 1 to 5; the sixth click destroys the GUIText component.
 */
using UnityEngine;

[System.Serializable]
public class ca : MonoBehaviour {
	public int Counter = 0	; //カウンター
	public bool flag = false;
	
	
public void text(){
	//動かすためのguiText文
	if (Input.GetMouseButtonDown(0)){
		Counter++;
	}
	if(Counter == 1){
		guiText.text="Everybody dance with us!";
	}
	if(Counter == 2){
		guiText.text="ああいうえお";
	}
	if(Counter == 3){
		guiText.text="love at first sight with our tune!";
	}
	if(Counter == 4){
		guiText.text="You can't take your eyes off!";
	}
	if(Counter == 5){
		guiText.text="Wo-o-o-o! Wo-o-o-o!";
	}
	if(Counter == 6){
		Destroy(guiText);
	}
	}
	public void Update () {
	
		if (flag == true)
		text();//textメソッドを呼び出し
	}
}
