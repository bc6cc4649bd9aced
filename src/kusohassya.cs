/*
 * Each Z key press spawns bulletPrefab at this object and sets its Rigidbody velocity from diff.
 */
using UnityEngine;

[System.Serializable]
public class kusohassya : MonoBehaviour {

	public float speed = 2f;
	
	public GameObject bulletPrefab;
	public GameObject gorira;
	public float x = 1;
	
	// Update is called once per frame
	public Vector3 diff;
	public void Update () 
	{
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController)); //コンポーネント取得
		if (Input.GetKeyDown(KeyCode.Z))
		{
		
			GameObject bullet = Instantiate(bulletPrefab, this.transform.position, Quaternion.identity) as GameObject;
			// diff runs from gorira to this object; only X and Z are scaled by 20, so (1, 0.5, 2)
			// becomes (20, 0.5, 40).
			diff = transform.position - gorira.transform.position;
			Quaternion look = Quaternion.LookRotation(diff);
			diff.x = diff.x*20;
			diff.z = diff.z*20;

			
			bullet.rigidbody.velocity = diff;
		
		}
	}
}
