/*
 * Runs an AI-controlled 2D fighter. For about three seconds after Start it does not move; after
 * that it rolls a random number each frame to walk, stop, jump or start one of three skills on
 * cooldown, and it turns toward the object tagged "pla" half a second late. Update owns all of the
 * state: it feeds the Animator through Aniim, times the skills and hurt windows, and sets chet
 * from HealthEne.Mau. The trigger callbacks only raise the hurt, hurt1, hurt2 and die flags and
 * apply knockback. Update then calls HealthEne every frame until the hu1 or hu2 window ends and
 * the flags are cleared.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class LeEE : MonoBehaviour {

	private Rigidbody2D mybody;
	private Animator myanim ;
	public GameObject plaa;
	public float speed;
	public float jumpHigh;
	private bool R;
	private bool L;
	/// <summary>
	/// Updated each frame from a circle of radius 0.1 at ce against las; Jumpp and the skill
	/// starters need it true.
	/// </summary>
	public bool ground;
	/// <summary>
	/// Set once a jump has been used; Update clears it whenever ground is true.
	/// </summary>
	public bool doubleJump;
	public Transform ce;
	public LayerMask las;
	public bool att;
	public float attTimer;
	public float MaxAttTimer;
	public GameObject skil3;
	/// <summary>
	/// Each flag is true while its skill runs. Skill1 to Skill3 check the others before starting,
	/// and sk2 or sk3 also keeps Movve from running.
	/// </summary>
	public bool sk1;
	public bool sk2;
	public bool sk3;
	/// <summary>
	/// Time spent in the running skill; set back to zero in every frame that skill is not active.
	/// </summary>
	public float demSkil1;
	public float demSkil2;
	public float demSkil3;
	/// <summary>
	/// Seconds since each skill last started. Movve only tries a skill once its timer reaches the
	/// matching max value.
	/// </summary>
	public float t1;
	public float t2;
	public float t3;
	public float max1;
	public float max2;
	public float max3;
	/// <summary>
	/// hurt blocks movement, attack sighting and skill starts. hurt1 and hurt2 choose which
	/// HealthEne call Update repeats, for hu1 or hu2 seconds counted in ht1 and ht2.
	/// </summary>
	public bool hurt;
	public bool hurt1;
	public bool hurt2;
	public float hu1;
	public float hu2;
	private float ht1;
	private float ht2;
	/// <summary>
	/// die is cleared when a hurt window ends. chet is set once HealthEne.Mau drops to zero or
	/// below, and nothing here clears it.
	/// </summary>
	public bool die;
	public bool chet;
	public float Mau;
	public float mauMax;
	public float demm;
	/// <summary>
	/// Ends of the line cast against mas that decides whether to attack.
	/// </summary>
	public Transform stat;
	public Transform attt;
	public bool sightAtt;
	public LayerMask mas;


	void Start () {

		demm=0;
		// Looked up only once, and Update reads its position every frame, so an object tagged
		// "pla" must exist when Start runs.
		plaa =  GameObject.FindGameObjectWithTag("pla");
		Mau = mauMax;
		t1 = 0;
		t2 = 0;
		t3 = 0;
		mybody = GetComponent<Rigidbody2D>();
		myanim = GetComponent<Animator>();
	}


	void Update () {
		// demm grows only until it reaches 3, which holds Movve back for roughly the first three
		// seconds.
		if(demm<3){
			demm += Time.deltaTime;
		}
		t1 += Time.deltaTime;
		t2 += Time.deltaTime;
		t3 += Time.deltaTime;

		Aniim();

		if(HealthEne.Mau <= 0){
			chet=true;
		}

		// sk1 does not block Movve here, but while sk1 runs speed is zero, so a walk roll moves
		// nothing.
		if(hurt==false&&demm>3f&&chet==false){
			if(die==false){
		if(sk3==false&&sk2==false){
		Movve();
		}
		}
		}

		// This runs after Movve, so Movve and the skill calls it makes see the ground value from
		// the previous frame.
		ground = Physics2D.OverlapCircle(ce.transform.position,0.1f,las);
		// A new coroutine starts every frame, and each one applies its facing 0.5 s later, so
		// turning lags the target by half a second. The x scale goes negative when the target is
		// to the left.
		if(transform.position.x>plaa.transform.position.x){
			StartCoroutine(XOOay1());
		}else{
			StartCoroutine(XOOay2());
		}
		

		if(ground){
			doubleJump=false;
		}
		// sightAtt is only looked for when idle. While dead, hurt or in a skill it stays cleared.
		sightAtt = false;
		if(hurt==false&&chet==false){
		if(sk1==false&&sk2==false&&sk3==false){
			Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
		}
		}
		if(sightAtt==true) {
            Attackk();
        }else{
			att = false;
		}
		// While sk1 runs, speed and jumpHigh are zero, so walks, jumps and knockback have no
		// force. After 0.8 s they are set to 10 and 12, replacing any Inspector values.
		if(sk1==true){
			speed=0;
			jumpHigh=0;
			demSkil1 += Time.deltaTime;
			if(demSkil1 > 0.8f){
			speed=10;
			jumpHigh=12;
			demSkil1=0;
			sk1=false;
			}
		}else{
			demSkil1=0;
		}

		// Same as sk1 but for 0.5 s. The dash from SKK2 sets velocity directly, so the zeroed
		// speed does not stop it.
		if(sk2==true){
			speed=0;
			jumpHigh=0;
			demSkil2 += Time.deltaTime;
			if(demSkil2 > 0.5f){
			speed=10;
			jumpHigh=12;
			demSkil2=0;
			sk2=false;
			}
		}else{
			demSkil2=0;
		}

		// The 4.3 s window covers the last SKK3 spawn at 1.1 + 6 × 0.5 = 4.1 s. For the whole
		// window facing is frozen and Movve is off.
		if(sk3==true){
			demSkil3 += Time.deltaTime;
			if(demSkil3 > 4.3f){
			demSkil3=0;
			sk3=false;
			}
		}else{
			demSkil3=0;
		}

		// TruMau is called once per frame, not once per hit, for as long as hurt1 stays set. Once
		// more than hu1 seconds pass, the flags clear. A trigger that is still overlapping can set
		// hurt1 again on the next physics step.
		if(hurt1==true){
			HealthEne.TruMau();
			ht1 += Time.deltaTime;
			if(ht1 > hu1){
				die=false;
			ht1=0;
			hurt=false;
			hurt1 = false;
			}
		}

		
		// Both windows clear the shared hurt and die flags, so whichever ends first lets the
		// fighter move again while the other keeps calling HealthEne.
		if(hurt2==true){
			HealthEne.TruNhiuMau();
			ht2 += Time.deltaTime;
			if(ht2 > hu2){
				die=false;
			ht2=0;
			hurt=false;
			hurt2 = false;
			}
		}
	}

		/// <summary>
		/// sk3 is checked after the wait, so a turn queued just before Skill3 is dropped.
		/// </summary>
		IEnumerator XOOay1(){
		yield return new WaitForSeconds(0.5f);
		if(sk3==false){
			transform.localScale = new Vector3(-3.7f,3.7f,1);
		}
	}

	IEnumerator XOOay2(){
		yield return new WaitForSeconds(0.5f);
		if(sk3==false){
			transform.localScale = new Vector3(3.7f,3.7f,1);
		}
	}
	
	/// <summary>
	/// Runs at the top of Update, so the Animator sees the flags as the previous frame and the
	/// triggers left them.
	/// </summary>
	void Aniim(){
		myanim.SetBool("ground", ground);
		myanim.SetBool("att", att);
		myanim.SetBool("skil1",sk1);
		myanim.SetBool("skil2",sk2);
		myanim.SetBool("skil3",sk3);
		myanim.SetBool("hurt",hurt);
		myanim.SetBool("die",die);
		myanim.SetBool("chet",chet);
		myanim.SetFloat("speed",Mathf.Abs(mybody.velocity.x));
	}

	void Movve(){
		// An integer Random.Range excludes the upper bound, so k is 1 to 149. Per frame: walk
		// 10/149, stop 4/149 (k 11 to 14, grounded only), jump 1/149, and each skill 1/149 once
		// its cooldown is over.
		int k =  UnityEngine.Random.Range(1, 150);
		if(hurt==false){
		if(k>= 1 && k <= 10){
			if(transform.localScale.x>0){
			mybody.velocity = new Vector2(speed,mybody.velocity.y);
			}else{
			mybody.velocity = new Vector2(-speed,mybody.velocity.y);
			}
		}

		if(k>10 && k <15  && ground){
			mybody.velocity = new Vector2(0,mybody.velocity.y);
		}
		if(k == 80){
			Jumpp();
		}

			// Horizontal velocity is zeroed even when Skill1 refuses to start, for example in
			// mid-air.
			if(k == 20 && t1 >= max1){
				mybody.velocity = new Vector2(0,mybody.velocity.y);
				Skill1();
			}

			if(k == 30 && t2 >= max2){
				Skill2();
			}

			if(k == 40 && t3 >= max3){
				mybody.velocity = new Vector2(0,mybody.velocity.y);
				Skill3();
			}

		}
	}

	/// <summary>
	/// In the air, ground is false, so only the !doubleJump branch can fire, and it then blocks
	/// further jumps until ground is true again.
	/// </summary>
	public void Jumpp() {
        
		
		if (ground)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
		}

        if (!doubleJump)

        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
            doubleJump = true;
        }
       
	}

	/// <summary>
	/// Called every frame the line cast hits, pushing forward at a quarter of speed in the facing
	/// direction.
	/// </summary>
	public void Attackk() {
        att = true;
		if(transform.localScale.x>0){
			mybody.velocity = new Vector2(speed/4,mybody.velocity.y);
		}else{
			mybody.velocity = new Vector2(-speed/4,mybody.velocity.y);
		}
    }

	/// <summary>
	/// t1 is reset only when the skill really starts. sk3 is not checked, so sk1 can start during
	/// sk3.
	/// </summary>
	public void Skill1() {
		if(ground&&hurt==false&&sk2==false){
			t1=0;
			sk1 = true;
		}
    }

	public void Skill2() {
		if(ground&&hurt==false&&sk1==false&&sk3==false){
			
			t2=0;
			sk2 = true;
			StartCoroutine(SKK2());
		}
}

/// <summary>
/// The dash is fixed at 50 horizontal and 10 vertical in the facing direction, 0.2 s into sk2's 0.5
/// s window.
/// </summary>
IEnumerator SKK2() {
		yield return new WaitForSeconds(0.2f);
		if(transform.localScale.x>0){
			mybody.velocity= new Vector2(50f, 10f);
		}else{
			mybody.velocity= new Vector2(-50f, 10f);
		}
		
	}

	public void Skill3() {
		if(ground&&hurt==false&&sk1==false&&sk2==false){
			ce.gameObject.GetComponent<AudioSource>().Play();
			t3=0;
			sk3 = true;
			StartCoroutine(SKK3());
		}
}
/// <summary>
/// Spawns seven skil3 copies. The first appears at its own x and moves right at 100. Then, every
/// 0.5 s, copies alternate between x+20 moving left and x-20 moving right. Positions are read at
/// each spawn, and z comes from the prefab.
/// </summary>
IEnumerator SKK3() {
		yield return new WaitForSeconds(1.1f);
		GameObject BanC = Instantiate(skil3, new Vector3(transform.position.x, transform.position.y,skil3.transform.position.z), Quaternion.identity);
			BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(100f, 0);
		yield return new WaitForSeconds(0.5f);
			GameObject BanC1 = Instantiate(skil3, new Vector3(transform.position.x+20, transform.position.y,skil3.transform.position.z), Quaternion.identity);
			BanC1.GetComponent<Rigidbody2D>().velocity = new Vector2(-100f, 0);
				yield return new WaitForSeconds(0.5f);
			GameObject BanC2 = Instantiate(skil3, new Vector3(transform.position.x-20, transform.position.y,skil3.transform.position.z), Quaternion.identity);
			BanC2.GetComponent<Rigidbody2D>().velocity = new Vector2(100f, 0);
				yield return new WaitForSeconds(0.5f);
			GameObject BanC3 = Instantiate(skil3, new Vector3(transform.position.x+20, transform.position.y,skil3.transform.position.z), Quaternion.identity);
			BanC3.GetComponent<Rigidbody2D>().velocity = new Vector2(-100f, 0);
				yield return new WaitForSeconds(0.5f);
			GameObject BanC4 = Instantiate(skil3, new Vector3(transform.position.x-20, transform.position.y,skil3.transform.position.z), Quaternion.identity);
			BanC4.GetComponent<Rigidbody2D>().velocity = new Vector2(100f, 0);
				yield return new WaitForSeconds(0.5f);
			GameObject BanC5 = Instantiate(skil3, new Vector3(transform.position.x+20, transform.position.y,skil3.transform.position.z), Quaternion.identity);
			BanC5.GetComponent<Rigidbody2D>().velocity = new Vector2(-100f, 0);
				yield return new WaitForSeconds(0.5f);
			GameObject BanC6 = Instantiate(skil3, new Vector3(transform.position.x-20, transform.position.y,skil3.transform.position.z), Quaternion.identity);
			BanC6.GetComponent<Rigidbody2D>().velocity = new Vector2(100f, 0);
	}

	/// <summary>
	/// Tags are tested one by one, and knockback pushes away from the collider. Range(1, 9) gives 1
	/// to 8, so there is a 1-in-8 chance of die plus full knockback; otherwise the push is
	/// horizontal at half speed.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col) {
		if(col.tag=="danh"){
			GetComponent<AudioSource>().Play();
			hurt=true;
			hurt1=true;
			int k =  UnityEngine.Random.Range(1, 9);
			if(k==1){
			die=true;
			if(transform.position.x>col.transform.position.x){
				mybody.velocity = new Vector2(speed,jumpHigh);
			}else{
				mybody.velocity = new Vector2(-speed,jumpHigh);
			}
			}else{
				if(transform.position.x>col.transform.position.x){
					mybody.velocity = new Vector2(speed/2,0);
			}else{
				mybody.velocity = new Vector2(-speed/2,0);
			}
			}
      }

	   // Same as "danh" but uses the hurt2 window and plays no sound.
	   if(col.tag=="cau"){
			hurt=true;
			hurt2=true;
			int k =  UnityEngine.Random.Range(1, 9);
			if(k==1){
			die=true;
			if(transform.position.x>col.transform.position.x){
				mybody.velocity = new Vector2(speed,jumpHigh);
			}else{
				mybody.velocity = new Vector2(-speed,jumpHigh);
			}
			}else{
				if(transform.position.x>col.transform.position.x){
					mybody.velocity = new Vector2(speed/2,0);
			}else{
				mybody.velocity = new Vector2(-speed/2,0);
			}
			}
      }
	   if(col.tag=="giu"){
			hurt=true;
			hurt1=true;
      }
	   if(col.tag=="box"){
			hurt=true;
			hurt2=true;
			die=true;
      }
	     // "bay" and "kik" always set die with full knockback, and they differ only in the hurt
	     // window they use.
	     if(col.tag=="bay"){
			hurt=true;
			hurt1=true;
			die=true;
			if(transform.position.x>col.transform.position.x){
				mybody.velocity = new Vector2(speed,jumpHigh);
			}else{
				mybody.velocity = new Vector2(-speed,jumpHigh);
			}
      }
	     if(col.tag=="kik"){
			hurt=true;
			hurt2=true;
			die=true;
			if(transform.position.x>col.transform.position.x){
				mybody.velocity = new Vector2(speed,jumpHigh);
			}else{
				mybody.velocity = new Vector2(-speed,jumpHigh);
			}
      }
	}

	/// <summary>
	/// This runs every physics step during overlap, so these tags keep re-arming the hurt windows.
	/// For "cau" the 1-in-8 roll repeats each step, so long contact makes die very likely.
	/// </summary>
	void OnTriggerStay2D(Collider2D col) {
		if(col.tag=="box"){
			hurt=true;
			hurt2=true;
			die=true;
      }
	  	   if(col.tag=="giu"){
			hurt=true;
			hurt1=true;
      }
	   
	   // Lifts straight up at a quarter of jumpHigh with no horizontal push.
	   if(col.tag=="len"){
			hurt=true;
			hurt1=true;
			die=true;
			mybody.velocity = new Vector2(0,jumpHigh/4);
      }

	     if(col.tag=="cau"){
			hurt=true;
			hurt2=true;
			int k =  UnityEngine.Random.Range(1, 9);
			if(k==1){
				die=true;
			if(transform.position.x>col.transform.position.x){
				mybody.velocity = new Vector2(speed,jumpHigh);
			}else{
				mybody.velocity = new Vector2(-speed,jumpHigh);
			}
			}else{
				if(transform.position.x>col.transform.position.x){
					mybody.velocity = new Vector2(speed/2,0);
			}else{
				mybody.velocity = new Vector2(-speed/2,0);
			}
			}
      }
	}

	
	
	
}
