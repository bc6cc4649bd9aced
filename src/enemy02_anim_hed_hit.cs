/*
 * Animates and steers a roaming enemy whose damage is handled elsewhere. It wanders at random, and
 * turns toward the player and sets the Animator's "GUN" bool while the player is in its trigger.
 * anim_down and anim_deth are entry points that hed_hit calls through SendMessage when its hit
 * region is struck. All Animator bools are cleared before one is set, so states stay exclusive.
 */
using UnityEngine;


[System.Serializable]
public 
class enemy02_anim_hed_hit
: MonoBehaviour
{
	public Animator anim;
	
	public bool A_jump;
	public bool A_wolk;
	public bool GunAnim;
	public bool A_down;
	public bool A_deth = true;
	public bool R_flag;
	public float TargetAngle;
	public float R_speed = 3;
	private float timer;
	public GameObject target;    // Unity側で設定する追跡対象
	public float T_speed = 1.0f;
	public float gravity = 20.0f;
	private bool isEnable;
	public void Start()
	{
		anim = GetComponent("Animator") as Animator;
		randMove();
	}
	/*
		アニメーションを待機状態に
	*/
	public void ResetAnimFlags()
	{
		//アニメーションを待機状態に
		A_jump = false;
		anim.SetBool("jump", A_jump);
		A_wolk = false;
		anim.SetBool("wolk", A_wolk);
		GunAnim = false;
		anim.SetBool("GUN", GunAnim);
		A_down = false;
		anim.SetBool("down", A_down);
		A_deth = false;
		anim.SetBool("deth", A_deth);
	}
	/*
	回転角度をランダムに決定します。
	*/
	public void randMove()
	{
		TargetAngle = Random.Range(-180, 180.0f);
	}
	/*
		ランダムに歩く
	*/
	public void randomwolk() 
	{
		//時間経過
		timer += Time.deltaTime; 
        // After three seconds it applies a random yaw and, unless aiming, resumes walking. Between
        // turns it moves forward at R_speed units per second.
        if (timer > 3)//時間が3秒以上なら
		{
			if(GunAnim == false)
			{
				ResetAnimFlags();
				A_wolk = true;
					anim.SetBool("wolk", A_wolk);
			}
			randMove();
			this.transform.rotation = Quaternion.AngleAxis(TargetAngle, Vector3.up);
			timer = 0;
        } 
        else//3秒以下なら
        {
        	//ゆっくり前進
        	this.transform.Translate(Vector3.forward * Time.deltaTime * R_speed);
		}
	}
	
	/*
		追跡処理
	*/
	public void tuiseki()
	{
	    bool a = true;//すぐ使う変数
		CharacterController controller = (CharacterController)this.GetComponent(typeof(CharacterController));//自身のゲームオブジェクトにアタッチしたキャラコンの情報を取得
		Vector3 moveDirection = Vector3.zero;//Vector型のmoveDiectionを生成し、初期化
		//ターゲットから距離が遠いなら追跡開始
		if(isEnable == a && Vector3.Distance(this.transform.position, target.transform.position) != 0)
		{
			Vector3 targetpoint = new Vector3(target.transform.position.x, 
									  this.transform.position.y, 
									  target.transform.position.z);
	        // Turns toward the player's x and z at its own height. The Slerp factor passes 1 after
	        // ten seconds, and Unity clamps it, making the turn immediate.
	        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, 
	        Quaternion.LookRotation(targetpoint - this.transform.position), Time.time * 0.1f);
	        moveDirection += this.transform.forward * 1;
	        moveDirection.y -= gravity * Time.deltaTime;
		} 
	}
	
	/*
	ダウンアニメーション
	*/
	public void anim_down()
	{
		ResetAnimFlags();
		A_down = true;
		anim.SetBool("down", A_down);
	}
	/*
	死亡アニメーション
	*/
	public void anim_deth()
	{
		ResetAnimFlags();
		A_deth = true;
		anim.SetBool("deth", A_deth);
		ResetAnimFlags();
	}
	
	public void Update()//フレーム単位で呼ばれる
	{
		int a = 0;//むりやり
		Quaternion b = transform.rotation;//むりやり
		transform.rotation = b;//むりやり
						b.x = a;//むりやり
	    tuiseki();

	    
	    if(R_flag == false)
		{
	    	// With GUN set, random walking is skipped and the enemy only rotates toward the
	    	// player.
	    	if(GunAnim == false)randomwolk();
		}
	    
	    
	    
	   
	}
	
	
	/*
	接触確認に利用する衝突判定(反応基準)
	*/
	public void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "floor")//地面に触れたなら
		{
			// Landing restores the walk animation unless the enemy is aiming.
			if(GunAnim == false)
			{
				ResetAnimFlags();
				A_wolk = true;
				anim.SetBool("wolk", A_wolk);
			}
		}
	}
	
	/*
	触れた時
	*/
	public void OnTriggerEnter(Collider colobj)//タグが"plyer"になっているオブジェクトが侵入してきたら
	{
		if(colobj.tag == "plyer")
		{
			ResetAnimFlags();
			GunAnim = true;
			anim.SetBool("GUN", GunAnim);
			isEnable = true;//追跡を処理を許可
		}
	}
	/*
	触れなくなった
	*/
	public void OnTriggerExit(Collider colobj)//タグが"plyer"になっているオブジェクトが出ていったら
	{
		if(colobj.tag == "plyer")
		{
			ResetAnimFlags();
			GunAnim = false;
			anim.SetBool("GUN", GunAnim);
			isEnable = false;//追跡を処理を拒否
		}
	}
}
