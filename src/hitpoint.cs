/*
 * Each ball collision lowers enemyHP by one; once it is zero or below, Update destroys this
 * object.
 */
using UnityEngine;

[System.Serializable]
public class hitpoint : MonoBehaviour {
	public int enemyHP = 5;
	
	public void OnCollisionEnter(Collision collisionInfo) {
		if (collisionInfo.gameObject.tag == "ball")
			enemyHP--;
	}
	
	public void Update () {
		if(enemyHP <= 0)
			Destroy(gameObject);
	}
	
}
