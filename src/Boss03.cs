/*
 * A Unity boss enemy that, while no event is running, steps along a loop of scene points named
 * point0 to point5 and counts each arrival. Update runs its per-frame order: steering in tuiseki,
 * the arrival check in Point, the attack choice in Boss_atack, a timed wander, hit-flash recovery,
 * animation, and turning toward the player. On every fourth arrival since the last reset,
 * Boss_atack switches between firing a bullet at the player and a fast charge toward a point named
 * pointx. Hits from "ball" objects cost hit points after a 60-frame grace window, and the last hit
 * starts the defeat steps.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Boss03 : MonoBehaviour
{
	public int count;

	public Animator anim;

	/// <summary>
	/// State code read by Eemy_Animation: 0 idle, 1 walk, 2 run, 5 crouch; 3 and 4 fall back to 0.
	/// </summary>
	public int zyoutai;

	public bool R_flag;

	public int enemyHP = 5;

	/// <summary>
	/// Frames since the last accepted hit; a hit sets it to 0, and hits count again only above 60.
	/// </summary>
	public int delay = 60;

	public GameObject body;

	public GameObject text;

	public GameObject kabe;

	public GameObject target;

	public bool isEnable;

	public GameObject bulletPrefab;

	public GameObject hatu;

	public int iAtack_test;

	public bool btossin;

	public GameObject gpoint;

	public Vector3 diff;

	public float T_speed = 1;

	public float gravity = 20.0F;

	public float kakudo;

	public float R_speed;

	public float fFormat_R_speed;

	private float timer;

	public GameObject gBoss_point;

	public int iPoint_count;

	public Vector3 vPoint_diff;

	public int iAtack_count;

	public GameObject partical;

	public virtual void Start()
	{
		zyoutai = 1;
		R_speed = fFormat_R_speed;
		target = GameObject.FindWithTag("plyer");
		anim = (Animator)GetComponent("Animator");
		gBoss_point = GameObject.Find("point1");
		// Starts at point1 with count 1, so the first arrival there moves on to point2.
		iPoint_count = 1;
	}

	public virtual void hitpoint()
	{
		if (enemyHP <= 0)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void flag_up()
	{
		R_flag = false;
	}

	public virtual void Eemy_Animation()
	{
		int num = zyoutai;
		if (num == 0)
		{
			animation.CrossFade("idle");
		}
		else
		{
			if (num == 1)
			{
				animation.CrossFade("walk");
			}
			else
			{
				if (num == 2)
				{
					animation.CrossFade("run");
				}
				else
				{
					if (num == 3)
					{
						zyoutai = 0;
					}
					else
					{
						if (num == 4)
						{
							zyoutai = 0;
						}
						else
						{
							if (num == 5)
							{
								animation.CrossFade("crouch");
							}
							else
							{
								if (num == 6)
								{
								}
							}
						}
					}
				}
			}
		}
	}

	public virtual void randomwolk()
	{
		timer += Time.deltaTime;
		// Timer adds up seconds; past 3 it turns to the fixed kakudo heading and restarts,
		// otherwise it moves forward R_speed units per second.
		if (timer > 3)
		{
			transform.rotation = Quaternion.AngleAxis(kakudo, Vector3.up);
			timer = 0;
		}
		else
		{
			transform.Translate(Vector3.forward * Time.deltaTime * R_speed);
		}
	}

	public virtual void tuiseki()
	{
		bool lhs__ = true;
		CharacterController characterController = (CharacterController)GetComponent(typeof(CharacterController));
		Vector3 vieloc = Vector3.zero;
		if (isEnable == lhs__)
		{
			if (Vector3.Distance(transform.position, gBoss_point.transform.position) != 0)
			{
				Vector3 vector;
				Vector3 vector2;
				vector2 = gBoss_point.transform.position;
				vector = new Vector3(vector2.x, transform.position.y, gBoss_point.transform.position.z);
				// Slerp clamps t to 1, so after about 10 seconds of play Time.time * 0.1 snaps the
				// turn in one frame.
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(vector - transform.position), Time.time * 0.1f);
				vieloc += transform.forward * 1;
				vieloc.y -= gravity * Time.deltaTime;
			}
		}
	}

	public virtual IEnumerator Hassya()
	{
		SEplayr.Boss_shot = true;
		GameObject bullet = (GameObject)UnityEngine.Object.Instantiate(bulletPrefab, hatu.transform.position, Quaternion.identity);
		diff = target.transform.position - hatu.transform.position;
		Quaternion.LookRotation(diff);
		// Only x and z are scaled: a target 2 right and 1 up of hatu gives velocity (20, 1, 0).
		diff.x *= 10;
		diff.z *= 10;
		bullet.rigidbody.velocity = diff;
		isEnable = false;
		partical.particleSystem.Play();
		yield return new WaitForSeconds(10);
	}

	public virtual void Tossin()
	{
		gBoss_point = GameObject.Find("pointx");
		R_speed = 80;
		partical.particleSystem.Stop();
		SEplayr.Boss_atack = true;
	}

	public virtual void Boss_atack()
	{
		bool lhs__ = true;
		// A reset to 0 happens at 4, so the attack fires after four arrivals and then four more.
		int num = iAtack_count % 5;
		iAtack_test = num;
		if (num == 4)
		{
			iAtack_count = 0;
			if (!btossin)
			{
				StartCoroutine(Hassya());
				btossin = true;
			}
			else
			{
				// The btossin flag makes attacks alternate, shot first and then charge.
				if (btossin == lhs__)
				{
					zyoutai = 2;
					Tossin();
					btossin = false;
				}
			}
		}
	}

	public virtual float Abs(object mathh)
	{
		float num;
		num = default(float);
		// Unboxes a float and flips its sign if it is negative, so -0.4 gives 0.4.
		num = RuntimeServices.UnboxSingle(mathh);
		if (!(num >= 0))
		{
			num *= -1;
		}
		return num;
	}

	public virtual void Point_change()
	{
		// Moves through point1 to point5, then point0 with the count back at 0; after a charge to
		// pointx it picks up where the count left off.
		if (iPoint_count == 0)
		{
			gBoss_point = GameObject.Find("point1");
			iPoint_count++;
		}
		else
		{
			if (iPoint_count == 1)
			{
				gBoss_point = GameObject.Find("point2");
				iPoint_count++;
			}
			else
			{
				if (iPoint_count == 2)
				{
					gBoss_point = GameObject.Find("point3");
					iPoint_count++;
				}
				else
				{
					if (iPoint_count == 3)
					{
						gBoss_point = GameObject.Find("point4");
						iPoint_count++;
					}
					else
					{
						if (iPoint_count == 4)
						{
							gBoss_point = GameObject.Find("point5");
							iPoint_count++;
						}
						else
						{
							if (iPoint_count == 5)
							{
								gBoss_point = GameObject.Find("point0");
								iPoint_count = 0;
							}
						}
					}
				}
			}
		}
		// Each arrival sets the normal speed and walk state again, which ends the 80-speed charge.
		R_speed = fFormat_R_speed;
		zyoutai = 1;
	}

	public virtual void Point()
	{
		float num;
		float num2;
		vPoint_diff = gBoss_point.transform.position - transform.position;
		num = Abs(vPoint_diff.x);
		num2 = Abs(vPoint_diff.z);
		// Arrival counts when both x and z are within 1 unit; height is ignored.
		if (num < 1 && num2 < 1)
		{
			iAtack_count++;
			Point_change();
		}
	}

	public virtual void Update()
	{
		if (!ivent.IsEventRunning)
		{
			tuiseki();
			Point();
			Boss_atack();
			if (!R_flag)
			{
				Debug.Log("aaa");
				randomwolk();
			}
			delay++;
			if (delay >= 61)
			{
				body.renderer.material.color = Color.white;
			}
			Eemy_Animation();
			diff = target.transform.position - transform.position;
			// Runs last in the frame, so facing the player is the rotation that holds at frame
			// end.
			if (!(diff.magnitude <= 0.01f))
			{
				transform.rotation = Quaternion.LookRotation(diff);
			}
		}
	}

	public virtual IEnumerator OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "floor" && zyoutai != 2)
		{
		}
		if (col.gameObject.tag == "mato")
		{
			diff = col.gameObject.transform.position - transform.position;
			// Pushes the boss back by twice the offset: with the mato 1 unit on +x, the boss moves
			// 2 units to -x.
			transform.position = transform.position - diff * 2;
		}
		if (col.gameObject.tag == "ball" && delay > 60)
		{
			count -= 50;
			SEplayr.atack = true;
			SEplayr.potya = true;
			UnityEngine.Object.Destroy(col.gameObject);
			body.renderer.material.color = Color.red;
			delay = 0;
			// Starting at 5, four hits bring HP down to 1, and the fifth starts the defeat steps.
			if (enemyHP > 1)
			{
				enemyHP--;
			}
			else
			{
				if (enemyHP <= 1)
				{
					zyoutai = 5;
					// The crouch state lasts half a second before the text object gets flag_up and
					// kabe is destroyed.
					yield return new WaitForSeconds(.5f);
					R_flag = true;
					text.SendMessage("flag_up");
					UnityEngine.Object.Destroy(kabe);
				}
			}
		}
	}

	public virtual void OnTriggerStay(Collider colobj)
	{
		if (colobj.tag == "plyer")
		{
			if (zyoutai == 4 && zyoutai != 5)
			{
			}
			isEnable = true;
		}
	}

	public virtual void OnTriggerExit(Collider colobj)
	{
		if (colobj.tag == "plyer")
		{
			// When the player leaves, the walk state comes back and steering toward points stops.
			zyoutai = 1;
			isEnable = false;
		}
	}

	public virtual void Main()
	{
	}
}
