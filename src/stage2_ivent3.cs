/*
 * Once Count_Up totals MAX_count, counts frames and moves the object along x by 0.1 on frames 60
 * to 280.
 */
using UnityEngine;

[System.Serializable]
public class stage2_ivent3 : MonoBehaviour
{	
	public int count;
	public int MAX_count;
	public int wark_count = 0;
	public virtual void  Start ()
	{
	}
	public virtual void  Count_Up (int count_up)
	{
		count += count_up;
	}
	public virtual void  Update ()
	{
		if (count >= MAX_count) {
			if (wark_count <= 280 && wark_count >= 60) {
				Vector3 pos = transform.position;
				pos.x += 0.1f;
				transform.position = pos;
			}
			wark_count++;
		}
		// wark_count equals 1 on a single frame only, so hyouzi is set once.
		if (wark_count == 1) {
			SEplayr.hyouzi = true;
		}
	}
}
