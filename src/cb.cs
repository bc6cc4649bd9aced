/*
 * While flag is set, each left click puts normalTex on this object's GUITexture and raises
 * Counter; at 6 clicks the GUITexture is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class cb : MonoBehaviour {
	public Texture2D normalTex;//基本テクスチャ
	public int Counter = 0	; //カウンター
	public bool flag = false;
	
public void texture(){
	if (Input.GetMouseButtonDown(0)){ //マウス入力で画像をtext画像に。
		guiTexture.texture = normalTex;
		Counter++;
	}
	if(Counter == 6){
	Destroy(guiTexture);
	}
}
	
	public void Update () {
		
		if (flag == true)
		{
			
			texture();
		}
		
	}
}
