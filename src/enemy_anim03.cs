/*
 * Runs an enemy through the integer Animator parameter zyoutai, with optional hopping (J_flag) and
 * shooting (G_flag) switched on per instance. While not in an event, each frame starts the
 * animation coroutine, turns toward the player if in range, wanders unless R_flag is set, then
 * hops and shoots as enabled. Trigger contact chooses state 2, or 6 when shooting. anim_down and
 * anim_deth let hed_hit set states 4 and 5 by message.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public 
class enemy_anim03
: MonoBehaviour
{
	public Animator anim;
	
	public int zyoutai;
	public GameObject target;    // Unity側で設定する追跡対象
	public float gravity  = 20.0f;
	private bool isEnable;
	public float TargetAngle;
	public float R_speed  = 3;
	private float timer;
	public bool R_flag;
	public bool G_flag;
	public bool J_flag;
	public int count;
	public int jump_pwer;
	public bool junpflag;
	public int MAX_count  = 60;
	public int G_time;
	/*
	飛ぶオブジェクトの弾のプレハブ
	*/
	public GameObject bulletPrefab;
	public Vector3 diff;
	
	//飛ぶ位置の座標
	public GameObject hatu;
	public void Start()
	{
    // ゲームビュー上でTagがplyerに設定されているオブジェクトを取得します
		target = GameObject.FindWithTag("plyer");
		anim = GetComponent("Animator") as Animator;
		randMove();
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
        // Every three seconds it snaps to a random yaw. In between it walks forward at R_speed
        // units per second.
        if (timer > 3)//時間が3秒以上なら
		{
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
	        // Turns only around the vertical axis toward the player. The Slerp factor grows with
	        // Time.time and is clamped to 1 after ten seconds.
	        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, 
	        Quaternion.LookRotation(targetpoint - this.transform.position), Time.time * 0.1f);
	        moveDirection += this.transform.forward * 1;
	        moveDirection.y -= gravity * Time.deltaTime;
		} 
	}
	
	/*
	飛ぶ処理
	物理演算を用いた飛んでいく処理
	*/
	public void hassya()
	{
		bool a = true;//すぐ使う変数
		//追跡を許可したら
		if(isEnable == a && !ivent.pouse)
		{
			// The first shot needs 180 enabled frames. After a shot G_time becomes 1, so later
			// shots come every 180 frames.
			if(G_time >= 180)//180フレーム毎に
			{
				//弾を生成
				GameObject bullet = (GameObject)Instantiate(bulletPrefab, this.hatu.transform.position, Quaternion.identity);
				//プレイヤーと発射位置の距離
				diff = target.transform.position - this.hatu.transform.position;
				Quaternion.LookRotation(diff);
				//飛ばす処理
				diff.x = diff.x * 5;
				// Only x and z are scaled: a player 4 units ahead and 1 unit up gives the bullet a
				// velocity of (0, 1, 20).
				diff.z = diff.z * 5;
				bullet.rigidbody.velocity=diff;
				G_time = 0;
			}
			G_time ++;
		}
	}
	
	public void anim_down()
	{
		zyoutai = 4;
	}
	
	public void anim_deth()
	{
		zyoutai = 5;
	}
	
	/*
	敵ジャンプ処理
	*/
	public void Jump()
	{
		// Counts grounded frames; at MAX_count the enemy launches straight up at jump_pwer and
		// enters state 3.
		if(this.count >= MAX_count)
		{
			this.junpflag = true;//ジャンプしてる
			zyoutai = 3;
			this.rigidbody.velocity = new Vector3(0, jump_pwer, 0);
			this.count = 0;
		}
		if(junpflag == false)//地面にいるならば
		this.count++;
		
	}
	
	public IEnumerator Eemy_Animation ()
	{
		switch(zyoutai)
		{
			//発見前(休憩中)
			case 0:
			anim.SetInteger("zyoutai", 0);
			break;
			//発見前(探索中
			case 1:
			anim.SetInteger("zyoutai", 1);
			break;
			//発見時
			case 2:
			anim.SetInteger("zyoutai", 2);
			break;
			//ジャンプ時
			case 3:
			anim.SetInteger("zyoutai", 3);
			// States 3 to 5 hold for their clip length, then fall back to 0. Because a coroutine
			// starts every frame, several may be waiting at once.
			yield return new WaitForSeconds(0.93f);
			zyoutai = 0;
			break;
			//ダウン
			case 4:
			anim.SetInteger("zyoutai", 4);
			yield return new WaitForSeconds(0.78f);
			zyoutai = 0;
			break;
			//死亡
			case 5:
			anim.SetInteger("zyoutai", 5);
			yield return new WaitForSeconds(0.83f);
			zyoutai = 0;
			break;
			//飛行
			case 6:
			anim.SetInteger("zyoutai", 6);
			break;
			
		}
	}
	
	public void Update()//フレーム単位で呼ばれる
	{
		bool a = true;
		if(ivent.IsEventRunning == false)
		{
			// The coroutine starts before movement, so it sends the state left from the previous
			// frame.
			StartCoroutine(Eemy_Animation());
			this.tuiseki();
			
		    if(R_flag == false)randomwolk();
		   if(J_flag == a)Jump();
		    if(G_flag == a) hassya();
		    
		}
	}
	
	
	
	/*接触確認に利用する衝突判定(反応基準)*/
	public void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "floor")//地面に触れたなら
		{
			junpflag = false;//ジャンプしてない
			if(zyoutai != 2)zyoutai = 1;
		}
	}
	/*
	触れている間
	*/
	public void OnTriggerStay(Collider colobj)//タグが"plyer"になっているオブジェクトが触れている間
	{
		if(colobj.tag == "plyer")
		{
			// States 4 and 5 are not overwritten while the player stays inside the trigger.
			if(zyoutai != 4 && zyoutai != 5)
			{
				if(G_flag == false)zyoutai = 2;
				else zyoutai = 6;
			}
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
			zyoutai = 1;
			isEnable = false;//追跡を処理を拒否
		}
	}
}
