/*
 * Drives a boss enemy each frame unless ivent.IsEventRunning is set. It hops on a frame counter,
 * wanders in random directions while grounded, turns toward the player while the player is inside
 * its trigger, and reacts to "ball" hits with a red flash, a guard state and finally a defeat
 * state. Collisions, triggers and Jump all write the integer zyoutai, and Eemy_Animation copies it
 * to the Animator. Defeat sets R_flag, which stops Jump and randomwolk until flag_up clears it.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public 
class Boss_01_02
: MonoBehaviour
{
	/// <summary>
	/// Counts grounded frames since the last hop. A ball hit subtracts 50, so a count of 30 drops
	/// to -20 and needs 80 more grounded frames to reach MAX_count.
	/// </summary>
	public int count;
	public int jump_pwer;
	public bool junpflag;
	public float jumptime = 1;
	public int MAX_count = 60;
	public Animator anim;
	
	public int zyoutai;
	public bool R_flag;
	public float TargetAngle;
	public float R_speed = 3;
	private float timer;
	public GameObject target;
	public float T_speed = 1.0f;
	public float gravity = 20.0f;
	public bool isEnable;
	public int enemyHP = 5;
	/// <summary>
	/// Counts frames since the last accepted hit. It starts at 60, so the first Update makes it 61
	/// and a hit is accepted at once.
	/// </summary>
	public int delay = 60;
	public GameObject body;
	public GameObject text;
	public GameObject kabe;
	public Vector3 diff;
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
	public void Jump()
	{
		bool a = true;
		if(this.count >= MAX_count)
		{
			this.junpflag = true;//ジャンプしてる
			zyoutai = 3;
			// Replaces the whole velocity, so the boss leaves the ground with no horizontal speed.
			this.rigidbody.velocity = new Vector3(0, jump_pwer, 0);
			this.count = 0;
		}
		//空中にいることを時間で表示
		if(junpflag == a)jumptime += 0.010f;
		if(!junpflag)this.count++;
	}
	
	/*
		ランダムに歩く
	*/
	public void randomwolk() 
	{
		//時間経過
		if(junpflag == false)timer += Time.deltaTime; 
        // The timer only advances while grounded, so an airborne boss neither turns nor moves
        // here.
        if (timer > 3)//時間が3秒以上なら
		{
			randMove();
			this.transform.rotation = Quaternion.AngleAxis(TargetAngle, Vector3.up);
			timer = 0;
        } 
        else if(!junpflag)//junpflagがfalseだったら 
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
		if(isEnable == a && junpflag == false && Vector3.Distance(this.transform.position, target.transform.position) != 0)
		{
			Vector3 targetpoint = new Vector3(target.transform.position.x, 
									  this.transform.position.y, 
									  target.transform.position.z);
	        // Aims at the player's x and z at the boss's own height, so it turns only about the
	        // vertical axis. Unity clamps the Slerp factor Time.time * 0.1 to 1, so after ten
	        // seconds the turn is instant.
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
	public void flag_up()
	{
		R_flag = false;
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
			yield return new WaitForSeconds(0.93f);
			zyoutai = 0;
			break;
			//ガード
			case 4:
			anim.SetInteger("zyoutai", 4);
			yield return new WaitForSeconds(0.78f);
			zyoutai = 0;
			break;
			case 5:
			anim.SetInteger("zyoutai", 5);
			yield return new WaitForSeconds(0.83f);
			zyoutai = 0;
			break;
			case 6:
			anim.SetInteger("zyoutai", 6);
			break;
		}
	}
	public void Update()//フレーム単位で呼ばれる
	{
		if(ivent.IsEventRunning == false)
		{
			if(R_flag == false)Jump();
	   		this.tuiseki();
	   		if(R_flag == false)randomwolk();
	   		delay++;
			if(delay >= 61)body.renderer.material.color = Color.white;
			// A new coroutine starts every frame. For states 3 to 5, the waiting coroutines later
			// set zyoutai back to 0.
			StartCoroutine(Eemy_Animation());
		}
	}
	
	
	/*
	接触確認に利用する衝突判定(反応基準)
	*/
	public IEnumerator OnCollisionEnter(Collision col)
	{
		// Returning IEnumerator makes Unity run this handler as a coroutine, which lets the defeat
		// branch wait.
		if(col.gameObject.tag == "floor")//地面に触れたなら
		{
			junpflag = false;//ジャンプしてない
			if(zyoutai != 2)zyoutai = 1;
		}
		if(col.gameObject.tag == "mato")//壁に衝突したら押し戻す
		{
		diff = col.gameObject.transform.position - this.transform.position;//衝突時の距離
  		// Pushes the boss away by twice the centre offset: a wall 1 unit toward +x moves it 2
  		// units toward -x.
  		this.transform.position = this.transform.position - diff * 2;//距離の2倍戻す
		}
		if(col.gameObject.tag == "ball" && delay > 60)//当たったらもう一回(無限)無効
		{//弾に当たった場合
			this.count -= 50;
			SEplayr.potya = true;
			SEplayr.atack = true;
			GameObject.Destroy(col.gameObject);
			body.renderer.material.color = Color.red;
			delay = 0;
			// With enemyHP 5, hits at 5, 4, 3 and 2 show guard and lower it to 1. The fifth
			// accepted hit is the defeat.
			if(enemyHP > 1)//体力が1を超えるならば
			{
				zyoutai = 4;
				enemyHP--;
			}
			else if(enemyHP <= 1)
			{
				zyoutai = 5;
				anim.SetInteger("zyoutai", 5);
				yield return new WaitForSeconds(0.5f);
				this.R_flag = true;
				// After the wait, hopping and wandering stop, the text object is sent flag_up and
				// kabe is removed. The boss itself stays.
				text.SendMessage("flag_up");
				GameObject.Destroy(kabe);
			}
		}
	}
	
	/*
	触れている間
	*/
	public void OnTriggerStay(Collider colobj)//タグが"plyer"になっているオブジェクトが触れている間
	{
		if(colobj.tag == "plyer")
		{
			if(zyoutai != 4 && zyoutai != 5)zyoutai = 2;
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
