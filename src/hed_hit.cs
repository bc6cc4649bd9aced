/*
 * Acts as a damageable hit region for an enemy. Each accepted "ball" hit flashes body red and
 * sends anim_down to enemy. The fifth hit sends anim_deth, waits for the death clip, destroys
 * target and spawns puu_hell here.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public 
class hed_hit
: MonoBehaviour
{
	public GameObject target;    // Unity側で設定する追跡対象
	private bool isEnable;
  	public int enemyHP = 5;
  	public int delay = 60;
	
	public GameObject body;//あたり判定
	public GameObject enemy;
	
	public GameObject puu_hell;
  	public void Start()
	{
		// Replaces any Inspector value with the scene object named puu_hell.
		puu_hell = GameObject.Find("puu_hell");
	}
	public void Update()//フレーム単位で呼ばれる
	{
		if(delay >= 61)body.renderer.material.color = Color.white;
		delay++;
	}
	/*
	触れた時
	*/
	public IEnumerator OnTriggerEnter(Collider colobj)//タグが"plyer"になっているオブジェクトが侵入してきたら
	{
		if(colobj.tag == "plyer")
		{
			isEnable = true;//追跡を処理を許可
		}
		
		// Hits are ignored until 61 frames after the previous one. The Update counter sets the
		// same limit for the red flash.
		if(colobj.tag == "ball" && delay > 60)//当たったらもう一回(無限)無効
		{
			SEplayr.potya = true;
			SEplayr.atack = true;
			GameObject.Destroy(colobj.gameObject);
			
			body.renderer.material.color = Color.red;
			delay = 0;
			if(enemyHP > 1)//体力が1を超えるならば
			{
				enemy.SendMessage("anim_down");
				enemyHP--;
			}
			else if(enemyHP <= 1)
			{
				enemy.SendMessage("anim_deth");
				// Unity runs this trigger handler as a coroutine, so the wait of 0.83 s matches
				// the death state's length in enemy_anim03.
				yield return new WaitForSeconds(0.83f);
				GameObject.Destroy(target);
				GameObject.Instantiate(puu_hell, this.transform.position, this.transform.rotation);
			}
		}
	}
	
	public void OnTriggerExit(Collider colobj)//タグが"plyer"になっているオブジェクトが出ていったら
	{
		if(colobj.tag == "plyer")
		{
			isEnable = false;//追跡を処理を拒否
		}
	}
}
