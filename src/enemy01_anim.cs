/*
 * Runs a roaming enemy whose Animator is driven by five bool parameters, kept exclusive by
 * clearing all of them before one is set. It wanders until the player enters its trigger. Then it
 * runs and turns toward the player until the player leaves. "ball" hits flash the body red, play a
 * down animation, and on the last hit replace the enemy with a puu_hell instance.
 */
using UnityEngine;


[System.Serializable]
public 
class enemy01_anim
: MonoBehaviour
{
	public Animator anim;
	
	public bool A_jump;
	public bool A_wolk;
	public bool A_run;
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
	public int enemyHP  = 5;
	public int delay = 60;
	public GameObject body;
	public GameObject puu_hell;
	public Vector3 puu_trans;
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
		A_run = false;
		anim.SetBool("run", A_run);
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
        // Every three seconds it picks a new yaw and, unless running, switches to walking; in
        // between it moves forward at R_speed units per second.
        if (timer > 3)//時間が3秒以上なら
		{
			if(A_run == false)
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
	        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, 
	        Quaternion.LookRotation(targetpoint - this.transform.position), Time.time * 0.1f);
	        moveDirection += this.transform.forward * 1;
	        moveDirection.y -= gravity * Time.deltaTime;
		} 
	}
	
	/*
	敵体力
	*/
	public void hitpoint()
	{
		if(enemyHP <= 0)//敵HPが0以下ならば
		Destroy(this.gameObject);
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
	    	// While running, random wandering is skipped, so only tuiseki turns the enemy.
	    	if(A_run == false)randomwolk();
		}
	    
	   	delay++;
		// The body turns white again 61 frames after a hit, the same span during which further
		// hits are ignored.
		if(delay >= 61)body.renderer.material.color = Color.white;
	}
	
	
	/*
	接触確認に利用する衝突判定(反応基準)
	*/
	public void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "floor")//地面に触れたなら
		{
			if(A_run == false)
			{
				ResetAnimFlags();
				A_wolk = true;
				anim.SetBool("wolk", A_wolk);
			}
		}
		if(col.gameObject.tag == "ball" && delay > 60)//当たったらもう一回(無限)無効
		{//弾に当たった場合
			body.renderer.material.color = Color.red;
			delay = 0;
			// Starting from 5, the first four accepted hits play down and lower HP to 1; the fifth
			// plays death.
			if(enemyHP > 1)//体力が1を超えるならば
			{
				ResetAnimFlags();
				A_down = true;
				anim.SetBool("down", A_down);
				enemyHP--;
			}
			else if(enemyHP <= 1)
			{
				ResetAnimFlags();
				A_deth = true;
				anim.SetBool("deth", A_deth);
				puu_trans = this.transform.position;
				puu_trans.y = puu_trans.y + 2;
				// Destroy takes effect at the end of the frame, so the Instantiate below can still
				// read this transform. The spawn point is 2 units above the enemy.
				GameObject.Destroy(this.gameObject);
				GameObject.Instantiate(puu_hell, puu_trans, this.transform.rotation);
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
			A_run = true;
			anim.SetBool("run", A_run);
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
			A_run = false;
			anim.SetBool("run", A_run);
			isEnable = false;//追跡を処理を拒否
		}
	}
}
