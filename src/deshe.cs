/*
 * Reacts to physical contact: touching the player raises SEplayr.enemy, and touching a "mato" wall
 * pushes the object back by twice its offset from the wall.
 */
using UnityEngine;


[System.Serializable]
public 
class deshe
: MonoBehaviour
{
	public Vector3 diff;
	
	public void Update() { }
	//衝突時(物理演算時)に呼ばれる
	public void OnCollisionEnter(Collision col)
	{
		
		if(col.gameObject.tag == "plyer")//プレイヤーに触れたなら
		{
			SEplayr.enemy = true;
			diff = this.transform.position - col.gameObject.transform.position;
		}
		if(col.gameObject.tag == "mato")//壁に衝突したら押し戻す
		{
		diff = col.gameObject.transform.position - this.transform.position;//衝突時の距離
  		this.transform.position = this.transform.position - diff * 2;//距離の2倍戻す
		}
	}
}
