/*
 * Colliding with an item-tagged object plays particle's ParticleSystem and sets test.
 */
using UnityEngine;
[System.Serializable]
public class item_get : MonoBehaviour {

	public GameObject particle;
	
	public bool test = false;

	public void OnCollisionEnter (Collision col) {
		//接触オブジェクトの判定
		if(col.gameObject.tag == "item"){
			//パーティクルスタート
			particle.particleSystem.Play();

			test = true;
		}
	}
}
