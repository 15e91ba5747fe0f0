/*
 * Runs a 2D fighter with the same random-action AI as its enemy counterpart, but it follows the
 * object tagged "ene" and takes its health from HealthPla. After a short start delay, Update rolls
 * a random action each frame, turns toward the target after 0.5 s, runs skill and hurt timers, and
 * passes the flags to the Animator. The trigger callbacks set the hurt and die flags and apply
 * knockback. Update keeps calling HealthPla until each hurt window ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;


public class LePP : MonoBehaviour {

	private Rigidbody2D mybody;
	private Animator myanim ;
	public GameObject plaa;
	public float speed;
	public float jumpHigh;
	private bool R;
	private bool L;
	/// <summary>
	/// Checked from a circle of radius 0.1 at ce against las; jumps and skill starts depend on it.
	/// </summary>
	public bool ground;
	/// <summary>
	/// Marks a spent jump, cleared whenever ground is true.
	/// </summary>
	public bool doubleJump;
	public Transform ce;
	public LayerMask las;
	public bool att;
	public float attTimer;
	public float MaxAttTimer;
	public GameObject skil3;
	/// <summary>
	/// True while each skill runs. The Skill methods check these to avoid overlap, and sk2 or sk3
	/// stops Movve.
	/// </summary>
	public bool sk1;
	public bool sk2;
	public bool sk3;
	public float demSkil1;
	public float demSkil2;
	public float demSkil3;
	/// <summary>
	/// Cooldown clocks measured against max1 to max3; each resets only when its skill starts.
	/// </summary>
	public float t1;
	public float t2;
	public float t3;
	public float max1;
	public float max2;
	public float max3;
	/// <summary>
	/// hurt stops movement and attack sighting. hurt1 and hurt2 each select a HealthPla call that
	/// repeats for hu1 or hu2 seconds.
	/// </summary>
	public bool hurt;
	public bool hurt1;
	public bool hurt2;
	public float hu1;
	public float hu2;
	private float ht1;
	private float ht2;
	public bool die;
	/// <summary>
	/// chet is set from HealthPla.Mau and never cleared here. die is cleared when a hurt window
	/// ends.
	/// </summary>
	public bool chet;
	public float Mau;
	public float mauMax;
	public float demm;
	/// <summary>
	/// Line-cast endpoints used against mas to trigger Attackk.
	/// </summary>
	public Transform stat;
	public Transform attt;
	public bool sightAtt;
	public LayerMask mas;
	

	void Start () {

		demm=0;
		// Start looks up the "pla" object, but Update replaces it with the "ene" object every
		// frame, so the "pla" lookup only matters until the first Update.
		plaa =  GameObject.FindGameObjectWithTag("pla");
		Mau = mauMax;
		t1 = 0;
		t2 = 0;
		t3 = 0;
		mybody = GetComponent<Rigidbody2D>();
		myanim = GetComponent<Animator>();
	}


	void Update () {
		// Searched every frame, and its x is read below, so an object tagged "ene" has to exist at
		// all times.
		plaa =  GameObject.FindGameObjectWithTag("ene");
		// Grows only until it reaches 3; Movve waits for it to pass 3.
		if(demm<3){
			demm += Time.deltaTime;
		}
		t1 += Time.deltaTime;
		t2 += Time.deltaTime;
		t3 += Time.deltaTime;

		Aniim();

		if(HealthPla.Mau <= 0){
			chet=true;
		}

		// sk1 does not block Movve, but sk1 sets speed to zero, so walking does nothing during it.
		if(hurt==false&&demm>3f&&chet==false){
			if(die==false){
		if(sk3==false&&sk2==false){
		Movve();
		}
		}
		}
		// Computed after Movve, so this frame's random action used last frame's ground value.
		ground = Physics2D.OverlapCircle(ce.transform.position,0.1f,las);
		// A coroutine is started every frame and applies its facing 0.5 s later. The scale goes
		// negative when the target is to the left.
		if(transform.position.x>plaa.transform.position.x){
			StartCoroutine(XOOay1());
		}else{
			StartCoroutine(XOOay2());
		}
		

		if(ground){
			doubleJump=false;
		}

		// Cleared while dead, hurt or in a skill, so no attack runs then.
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
		// speed and jumpHigh are zeroed for the 0.8 s of sk1 and then set to fixed 10 and 12,
		// replacing the Inspector values.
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

		// A 0.5 s window with the same zeroing; SKK2's dash sets velocity directly and is not
		// affected.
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

		// The 4.3 s window outlasts SKK3's final spawn at 4.1 s and keeps facing frozen and Movve
		// off.
		if(sk3==true){
			demSkil3 += Time.deltaTime;
			if(demSkil3 > 4.3f){
			demSkil3=0;
			sk3=false;
			}
		}else{
			demSkil3=0;
		}

		// HealthPla.TruMau runs once per frame while hurt1 holds. The flags clear after hu1
		// seconds unless a trigger sets them again.
		if(hurt1==true){
			HealthPla.TruMau();
			ht1 += Time.deltaTime;
			if(ht1 > hu1){
				die=false;
			ht1=0;
			hurt=false;
			hurt1 = false;
			}
		}
		// Uses TruNhiuMau for hu2 seconds. Both windows clear the shared hurt flag, so the shorter
		// one frees movement first.
		if(hurt2==true){
			HealthPla.TruNhiuMau();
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
	/// The sk3 check happens after the wait, so a turn queued before Skill3 is discarded.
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
	/// Called before any state changes this frame, so it reflects the previous frame's flags.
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
		// k is 1 to 149 because the upper bound is excluded. A walk happens on 10 of 149 values, a
		// stop on 4, a jump on one, and each skill on one once its cooldown allows.
		int k =  UnityEngine.Random.Range(1, 150);
		if(hurt==false){
		if(k>= 1 && k <= 10){
			// A positive x scale walks right and a negative one walks left, matching XOOay1 and
			// XOOay2.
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

			if(k == 20 && t1 >= max1){
				mybody.velocity = new Vector2(0,mybody.velocity.y);
				Skill1();
			}

			if(k == 30 && t2 >= max2){
				Skill2();
			}

			// The stop happens even if Skill3 then refuses to start.
			if(k == 40 && t3 >= max3){
				mybody.velocity = new Vector2(0,mybody.velocity.y);
				Skill3();
			}

		}
	}

	/// <summary>
	/// When ground is false, only the doubleJump branch can lift, and it allows one lift before
	/// ground must be true again.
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
	/// Each frame the line cast hits, the fighter creeps forward at speed/4.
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
	/// sk3 is not checked here, so sk1 may start while sk3 is running.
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
/// Dashes at a fixed (±50, 10) by facing, 0.2 s into sk2.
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
/// Seven skil3 copies appear 0.5 s apart after a 1.1 s wait, alternating between moving right from
/// x-20 and moving left from x+20 (the first starts at x). Each position is read at spawn time.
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
	/// Knockback direction comes from comparing x with the collider's x. Range(1, 9) gives 1 to 8,
	/// so die has a 1-in-8 chance and comes with full knockback; otherwise the push is half speed
	/// horizontally.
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

	   // Like "danh" but uses hurt2 and plays no sound.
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
	   // Sets only the hurt flags, with no knockback.
	   if(col.tag=="giu"){
			hurt=true;
			hurt1=true;
      }
	   if(col.tag=="box"){
			hurt=true;
			hurt2=true;
			die=true;
      }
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
	/// Repeats every physics step while touching, re-arming the hurt windows. "cau" rerolls its
	/// 1-in-8 die chance each time.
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
	   
	   // Pushes straight up at jumpHigh/4.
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
