/*
 * Moves the object back and forth along world z by 0.1 per frame, outside events.
 */
using UnityEngine;

[System.Serializable]
public 
class genemy
: MonoBehaviour
{
	public float enemyiti;//移動量
	public int MAX = 30;//移動する値
	public void Start(){}

	/*
	前後に往復移動する
	*/
	public void Patrol()
	{
		// With MAX 30, the object moves about 300 frames forward, then about 300 back, covering 30
		// units each way before the counter resets.
		if(enemyiti <= MAX)//0~30
		{
			Vector3 pos = this.transform.position;
			pos.z = this.transform.position.z + 0.1f;
			this.transform.position = pos;
			enemyiti += 0.1f;
		}
		else if(enemyiti <= MAX * 2)//31~60
		{
			Vector3 pos = this.transform.position;
			pos.z = this.transform.position.z - 0.1f;
			this.transform.position = pos;
			enemyiti += 0.1f;
		}
		if(enemyiti >= MAX * 2)//60以上なら
		enemyiti = 0;//移動を一定に保つ
	}
	
	public void Update()
	{
		if(ivent.IsEventRunning == false)
		{
			Patrol();
		}
	}
}
