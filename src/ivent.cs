/*
 * Plays a three-page tutorial as a state machine in tugi01, while ivent_num is 0 and flag is
 * false. For each page, the setumei inset grows by 16 wide and 5 high per frame up to 800×500,
 * waits for a click, then shrinks. Once the width reaches zero it swaps in the next texture. After
 * the last page it sends BGM_Play, clears IsEventRunning and sets ivent_num to 1, which stops the
 * tutorial.
 */
using UnityEngine;

public class ivent : MonoBehaviour {
	
	static public int ivent_num;
	public GUITexture setumei;
	public int tugi01 = 0;
	public Texture StageTexture2;
	public Texture StageTexture3;
	public bool flag= false;
	/// <summary>
	/// Starts true, so PoopThrower, mousukamera04 and sousa02 ignore input until the tutorial ends;
	/// kagi01 and text_ivent01 set it true again for their own scenes.
	/// </summary>
	static public bool IsEventRunning = true;
	static public bool pouse =false;
	public GameObject BgmObject;
	
	//説明1
	void AdvanceTutorial(){
		if(tugi01==0){
			SEplayr.hyouzi=true;
			tugi01 =1;
		}
		if(tugi01 == 1){
			// Growth stops by exact equality, so the inset must start at sizes that step onto 800
			// and 500, such as 0. From 0, width is done after 50 frames and height after 100.
			if(setumei.pixelInset.width!=800){
				Rect inset = setumei.pixelInset;
				inset.width+=16;
				setumei.pixelInset = inset;
			}
			if(setumei.pixelInset.height!=500){
				Rect inset = setumei.pixelInset;
				inset.height+=5;
				setumei.pixelInset = inset;
			}
		}
		// A click is accepted even before full size, so shrinking can begin early.
		if(	Input.GetMouseButtonDown(0)&&tugi01==1){
			SEplayr.kami =true;
			tugi01 = 2;
		}
		if(tugi01 == 2){
			if(setumei.pixelInset.width!=0){
				Rect inset = setumei.pixelInset;
				inset.width-=16;
				setumei.pixelInset = inset;
			}
			if(setumei.pixelInset.height!=0){
				Rect inset = setumei.pixelInset;
				inset.height-=5;
				setumei.pixelInset = inset;
			}
		}
		// Only width decides the page switch. After a click at 800×500, width hits 0 after 50
		// frames with height at 250, and the next page grows height from there.
		if(tugi01==2)
			if(setumei.pixelInset.width==0){
			setumei.guiTexture.texture =StageTexture2;
			tugi01=3;
		}
		if(tugi01 == 3){
			if(setumei.pixelInset.width!=800){
				Rect inset = setumei.pixelInset;
				inset.width+=16;
				setumei.pixelInset = inset;
			}
			if(setumei.pixelInset.height!=500){
				Rect inset = setumei.pixelInset;
				inset.height+=5;
				setumei.pixelInset = inset;
			}
		}
		
		if(	Input.GetMouseButtonDown(0)&&tugi01==3){
			SEplayr.kami =true;
			tugi01 = 4;
		}
		if(tugi01 == 4){
			if(setumei.pixelInset.width!=0){
				Rect inset = setumei.pixelInset;
				inset.width-=16;
				setumei.pixelInset = inset;
			}
			if(setumei.pixelInset.height!=0){
				Rect inset = setumei.pixelInset;
				inset.height-=5;
				setumei.pixelInset = inset;
			}
		}
		if(tugi01==4)
			if(setumei.pixelInset.width==0){
			setumei.guiTexture.texture =StageTexture3;
			tugi01=5;
		}
		if(tugi01 == 5){
			if(setumei.pixelInset.width!=800){
				Rect inset = setumei.pixelInset;
				inset.width+=16;
				setumei.pixelInset = inset;
			}
			if(setumei.pixelInset.height!=500){
				Rect inset = setumei.pixelInset;
				inset.height+=5;
				setumei.pixelInset = inset;
			}
		}
		
		if(	Input.GetMouseButtonDown(0)&&tugi01==5){
			SEplayr.hyouzi=true;
			tugi01 = 6;
		}
		if(tugi01 == 6){
			if(setumei.pixelInset.width!=0){
				Rect inset = setumei.pixelInset;
				inset.width-=16;
				setumei.pixelInset = inset;
			}
			if(setumei.pixelInset.height!=0){
				Rect inset = setumei.pixelInset;
				inset.height-=5;
				setumei.pixelInset = inset;
			}
		}
		if(tugi01==6)
			if(setumei.pixelInset.width==0){
			BgmObject.SendMessage("BGM_Play");
			IsEventRunning = false;
			tugi01=7;
			ivent_num =1;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// flag is never changed here, and ivent_num becoming 1 ends further calls.
		if(flag==false){
			if(ivent_num==0)
				AdvanceTutorial();
		}
	}
}
