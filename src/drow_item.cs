/*
 * Spawns gItem at this object's position and rotation every 1800 frames, counting only frames with
 * no event and no pause.
 */
using UnityEngine;

[System.Serializable]
public class drow_item : MonoBehaviour
{	
	public int iTimer = 0;
	public GameObject gItem;
	public virtual void  Start ()
	{
	}
	public virtual void  Update ()
	{
		if (!ivent.IsEventRunning && !ivent.pouse) {
			iTimer ++;
			if (iTimer >= 1800) {
				Instantiate (gItem, transform.position, transform.rotation);
				iTimer = 0;
			}
		}
	}
}
