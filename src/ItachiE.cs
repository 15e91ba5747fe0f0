/*
 * Runs a computer-controlled 2D fighter through a Rigidbody2D and an Animator. Each frame, Update
 * advances its timers, checks for ground and a line of sight, and turns the fighter toward the
 * object tagged "pla" half a second late. Once a three-second start delay has passed and no hurt
 * or skill state blocks it, Update lets Movve pick a random action. Three skills wait on the
 * cooldowns t1..t3 against max1..max3 and run as the flags sk1, sk2 and sk3, which Update clears
 * after fixed times. Trigger callbacks set the hurt and die flags by collider tag, and Update
 * calls HealthEne every frame while hurt1 or hurt2 holds.
 */
using UnityEngine;
using System.Collections;
public class ItachiE : MonoBehaviour {
  Rigidbody2D mybody;
  Animator myanim;
    public GameObject plaa;
    public float speed;
	/// <summary>
	/// Skills 2 and 3 zero this and then write back a fixed 12, so an inspector value is lost after
	/// either one ends.
	/// </summary>
	public float jumpHigh;
	bool R;
	bool L;
	public bool ground;
	public bool doubleJump;
	public Transform ce;
	public LayerMask las;
	public bool att;
	public float attTimer;
	public float MaxAttTimer;
    public Transform ban;
    public Transform cc;
    public GameObject skil1;
    public GameObject skil2;
    public bool sk1;
    public bool sk2;
    public bool sk3;
    public float demSkil1;
    public float demSkil2;
    public float demSkil3;
    /// <summary>
    /// Seconds since each skill last fired, compared with max1..max3 in Movve before that skill may
    /// start.
    /// </summary>
    public float t1;
    public float t2;
    public float t3;
    public float max1;
    public float max2;
    public float max3;
    public bool hurt;
    public bool hurt1;
    public bool hurt2;
    /// <summary>
    /// How many seconds hurt1 and hurt2 last before Update clears them.
    /// </summary>
    public float hu1;
    public float hu2;
    float ht1;
    float ht2;
    /// <summary>
    /// die is cleared when a hurt timer runs out, but nothing in this class clears chet.
    /// </summary>
    public bool die;
    public bool chet;
    public float Mau;
    public float mauMax;
    /// <summary>
    /// Start delay counter; Movve only runs once this passes 3 seconds.
    /// </summary>
    public float demm;

    public Transform stat;
    /// <summary>
    /// End of the sight line cast from stat.
    /// </summary>
    public Transform attt;
    public bool sightAtt;
	public LayerMask mas;
    // Use this for initialization
    void Start () 
    {
        demm = 0;
        // Update reads this object's position every frame, so an object tagged "pla" must exist
        // when Start runs.
        plaa = GameObject.FindGameObjectWithTag("pla");
        Mau = mauMax;
      
        // With all three timers at zero, each skill first becomes available after its own max
        // seconds.
        t1 = 0;
        t2 = 0;
        t3 = 0;
      	mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
	}


	
    // Update is called once per frame
    void Update()
    {
        // Stops counting just past 3, since only the threshold matters.
        if (demm < 3)
        {
            demm += Time.deltaTime;
        }
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;

        // Aniim runs before this frame's state changes, so the Animator always shows the flags
        // from the previous frame.
        Aniim();
        // Reads the static HealthEne.Mau rather than this object's Mau.
        if (HealthEne.Mau <= 0) 
            {
                chet = true;
            }
            // sk3 is not in this gate, so Movve keeps running during skill 3 and can reach the sk3
            // branch of Skill2.
            if (!hurt && demm > 3 && !chet && !die && !sk1 && !sk2)
            {
                Movve();
            }

        // Grounded when any collider on the layers in las lies within 0.1 units of ce.
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);
        // A new coroutine starts every frame, and each one applies its facing 0.5 s later. If the
        // player crosses at time T, the fighter keeps flipping to the old side until T+0.5.
        if (transform.position.x > plaa.transform.position.x) 
        {
            StartCoroutine(XOOay1());
        }
        else 
        {
            StartCoroutine(XOOay2());
        }
       
		
		
		if(ground)
		{
			doubleJump = false;
		}

            // sightAtt is looked for only while alive, not hurt and no skill is active. Otherwise
            // it stays cleared.
            sightAtt = false;
            if (!hurt && !chet && !sk1 && !sk2 && !sk3)
            {
                Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
                sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
            }
       

        // When this branch does not attack, att is cleared, though the sk3 block below may set it
        // again in the same frame.
        if (sightAtt && !sk2) 
        {
            Attackk();
        }
        else
        {
            att = false;
        }
        // Skill 1 lasts just over one second of frame time.
        if (sk1)
        {
            demSkil1 += Time.deltaTime;
            if (demSkil1 > 1)
            {
                demSkil1 = 0;
                sk1 = false;
            }
        }
        else 
        {
            demSkil1 = 0;
        }
        // Skill 2 zeroes speed and jumpHigh for 1.5 s. The dash set by SKK2 writes velocity
        // directly, so the fighter still moves during that time.
        if (sk2)
        {
            speed = 0;
            jumpHigh = 0;
            demSkil2 += Time.deltaTime;
            if (demSkil2 > 1.5f)
            {
                speed = 10;
                jumpHigh = 12;
                demSkil2 = 0;
                sk2 = false;
            }
        }
        else 
        {
            demSkil2 = 0;
        }
        // Skill 3 lasts 10 s at half speed. Random.Range(1, 20) gives 1..19, so on about one frame
        // in 19 Attackk pushes forward at speed/4 = 1.25.
        if (sk3)
        {
            speed = 5;
            jumpHigh = 0;
            int k = Random.Range(1, 20);
            if (k == 3) 
            {
                Attackk();
            }
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 10)
            {
              
                speed = 10;
                jumpHigh = 12;
                demSkil3 = 0;
                sk3 = false;
            }
        }
        else 
        {
            demSkil3 = 0;
        }
        // TruMau is called every frame while hurt1 holds, so the number of calls depends on the
        // frame rate; hu1 = 0.5 at 60 fps gives about 30 calls.
        if (hurt1)
        {
            HealthEne.TruMau();
            ht1 += Time.deltaTime;
            if (ht1 > hu1) 
            {
                die = false;
                ht1 = 0;
                hurt = false;
                hurt1 = false;
            }
        }
        // Either hurt timer clears the shared hurt and die flags, even while the other hurt state
        // is still running.
        if (hurt2)
        {
            HealthEne.TruNhiuMau();
            ht2 += Time.deltaTime;
            if (ht2 > hu2)
            {
                die = false;
                ht2 = 0;
                hurt = false;
                hurt2 = false;
            }
        }
     }
    /// <summary>
    /// A negative x scale mirrors the sprite. The rest of the class treats localScale.x &gt; 0 as
    /// facing +x, so this coroutine makes the fighter face -x.
    /// </summary>
    IEnumerator XOOay1() 
    {
        yield return new WaitForSeconds(0.5f);
        if (!sk2)
        {
            transform.localScale = new Vector3(-3f, 3, 1);
        }
    }
    IEnumerator XOOay2()
    {
        yield return new WaitForSeconds(0.5f);
        // The facing is checked when the delay ends, not when the coroutine starts, so no flip
        // lands during a skill 2 dash.
        if (!sk2)
        {
            transform.localScale = new Vector3( 3f, 3, 1);
        }
    }
    void Aniim()
    {
        myanim.SetBool("ground", ground);
        myanim.SetBool("att", att);
        myanim.SetBool("skil1", sk1);
        myanim.SetBool("skil2", sk2);
        myanim.SetBool("skil3", sk3);
        myanim.SetBool("hurt", hurt);
        myanim.SetBool("die", die);
        myanim.SetBool("chet", chet);
  
        // The Animator gets the size of the horizontal velocity, so walking either way gives the
        // same positive value.
        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
    }
	void Movve()
	{
        // Range(int, int) excludes the upper bound, so k is 1..149. Each single value (jump 80,
        // skills 20/30/40) has a 1-in-149 chance per frame, and the walk band 1..10 has 10 in 149.
        int k = Random.Range(1, 150);
        if (!hurt)
        {
            if (k >= 1 && k <= 10) 
            {
                // Walks in the direction the scale faces, at full speed.
                if (transform.localScale.x > 0)
                {

                    mybody.velocity = new Vector2(speed, mybody.velocity.y);

                }
                else
                {

                    mybody.velocity = new Vector2(-speed, mybody.velocity.y);
                }
            }
            // Rolls 11..14 stop the horizontal motion, but only on the ground.
            if (k > 10 && k < 15 && ground) 
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
            }
                if (k == 80)
                {
                    Jumpp();
                }
                // Skill1 checks ground, hurt and sk2 again, so the horizontal motion can be
                // stopped here without the skill starting.
                if (k == 20 && t1 >= max1)
                {
                    mybody.velocity = new Vector2(0, mybody.velocity.y);
                    Skill1();
                }
                if (k == 30 && t2 >= max2) 
                {
                    Skill2();
                }
                if (k == 40 && t3 >= max3)
                {
                    mybody.velocity = new Vector2(0, mybody.velocity.y);
                    Skill3();
                }


        }
		 
	}
	//----end-move----------

	public void Jumpp()
	{
		// On the ground with doubleJump false, both branches run and doubleJump becomes true.
		// Update resets it while grounded, which leaves one extra jump in the air.
		if(ground)
		{
			mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
		}
		
		
		if(!doubleJump)
		{
			mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
			doubleJump = true;
		}
		
	}


	//--------ѡҡ--------------
	public void Attackk()
	{
		// Sets att for the Animator and moves forward at a quarter of speed, 2.5 with speed 10.
		att = true;
        if (transform.localScale.x > 0)
        {

             mybody.velocity = new Vector2(speed/4, mybody.velocity.y);

        }
        else
        {

            mybody.velocity = new Vector2(-speed/4, mybody.velocity.y);
        }
        

	}
	//-------end ѡҡ---------
    //---------SKILL 1----
    public void Skill1() 
    {
        if (ground && !hurt && !sk2)
        {
            // cc must carry an AudioSource. t1 is reset only when the skill really starts.
            cc.gameObject.GetComponent<AudioSource>().Play();
            t1 = 0;
            sk1 = true;
            StartCoroutine(SKK1());
        }
    }
    IEnumerator SKK1() 
    {
        // The projectile comes out 0.3 s later and only if die is false then. It takes ban's x and
        // y and keeps the prefab's own z.
        yield return new WaitForSeconds(0.3f);
        if (!die)
        {
            GameObject BanC = Instantiate(skil1, new Vector3(ban.transform.position.x,
            ban.transform.position.y, skil1.transform.position.z), Quaternion.identity);

            if (transform.localScale.x > 0)
            {
                
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(25, 0);
            }
            else
            {
                // Facing -x mirrors the spawned object's scale and sends it left at 25.
                BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-25, 0);
            }
        }
        
    }
    //---------end kilkl-----
    //-----skill cuoi----
    public void Skill2() 
    {
        // Skill2 has two paths. Outside skills 1 and 3 it starts the sk2 dash. During skill 3 it
        // instead spawns skil2 at cc's x, keeping the prefab's y and z. Both paths reset t2.
        if (!hurt && !sk1 && !sk3)
        {
            ban.gameObject.GetComponent<AudioSource>().Play();
            t2 = 0;
            sk2 = true;
            StartCoroutine(SKK2());
        }
        if (sk3)
        {
            t2 = 0;
            ce.GetComponent<AudioSource>().Play();
           Instantiate(skil2, new Vector3(cc.transform.position.x,
            skil2.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        }
    }
    IEnumerator SKK2() 
    {
        // After 0.4 s the velocity is set once to 30 along the facing with no vertical part, and
        // gravity and friction act on it from then on.
        yield return new WaitForSeconds(0.4f);
        if (transform.localScale.x > 0)
        {
          mybody.velocity = new Vector2(30, 0);
        }
        else 
        {
            mybody.velocity = new Vector2(-30, 0);
        }
        
    }
    //-------end--skill 2--------
    //---------skill 3--------
    public void Skill3() 
    {
        // Only raises the flag and resets the cooldown; Update does the timing and Movve keeps
        // running.
        if (ground && !hurt && !sk1 && !sk2)
        {
            t3 = 0;
            sk3 = true;
        }
    }
    //--------end skill 3------


    void OnTriggerEnter2D(Collider2D col)
    {
        // "danh" plays this object's sound. Random.Range(1, 9) gives 1..8, so one hit in eight
        // sets die and throws the fighter up and away from the collider; otherwise it slides away
        // at half speed.
        if (col.tag == "danh")
        {
            GetComponent<AudioSource>().Play();
            hurt = true;
            hurt1 = true;
            int k = Random.Range(1, 9);
            if (k == 1)
            {

                die = true;
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed, jumpHigh);
                }
                else 
                {
                    mybody.velocity = new Vector2(-speed, jumpHigh);
                }
            }
            else 
            {
                if (transform.position.x > col.transform.position.x)
                {
                   
                    mybody.velocity = new Vector2(speed/2, 0);
                }
                else
                {
                   
                    mybody.velocity = new Vector2(-speed/2, 0);
                }
            }
            
        }
        // Same rolls as "danh", but it uses hurt2 and plays no sound.
        if (col.tag == "cau")
        {
            hurt = true;
            hurt2 = true;
            int k = Random.Range(1, 9);
            if (k == 1)
            {
                die = true;
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, jumpHigh);
                }
            }
            else
            {
                if (transform.position.x > col.transform.position.x)
                {

                    mybody.velocity = new Vector2(speed/2, 0);
                }
                else
                {

                    mybody.velocity = new Vector2(-speed/2, 0);
                }
            }
        }

        // Starts a hurt1 state with no knockback and no chance of die.
        if (col.tag == "giu")
        {
            hurt = true;
            hurt1 = true;
            
        }

        if (col.tag == "box") 
        {
            hurt = true;
            hurt2 = true;

            die = true;
        }

        // "bay" and "kik" always set die and throw the fighter up and away, with no roll.
        if (col.tag == "bay")
        {
            hurt = true;
            hurt1 = true;

            die = true;
            if (transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(speed, jumpHigh);
            }
            else
            {
                mybody.velocity = new Vector2(-speed, jumpHigh);
            }
        }

        if (col.tag == "kik")
        {
            hurt = true;
            hurt2 = true;

            die = true;
            if (transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(speed, jumpHigh);
            }
            else
            {
                mybody.velocity = new Vector2(-speed, jumpHigh);
            }
        }

    }
    //--------end on Trigger---
    void OnTriggerStay2D(Collider2D col) 
    {
        // Runs on every physics step during overlap. It sets the flags again but not ht1 or ht2,
        // so a hurt state ends after hu1 or hu2 and then starts again on the next step.
        if (col.tag == "box")
        {
          
            
            hurt = true;
            hurt2 = true;
            die = true;
           

        }

        if (col.tag == "giu")
        {
            
            hurt = true;
            hurt1 = true;


        }

        // Only a staying "len" contact lifts the fighter, at a quarter of jumpHigh with no
        // horizontal motion.
        if (col.tag == "len")
        {
            hurt = true;
            hurt1 = true;
            die = true;
            mybody.velocity = new Vector2(0, jumpHigh/4);


        }

        if (col.tag == "cau")
        {
            hurt = true;
            hurt2 = true;
            // The 1-in-8 roll is repeated on every physics step while the contact lasts, so a long
            // contact with "cau" is very likely to set die.
            int k = Random.Range(1, 9);
            if (k == 1)
            {
                die = true;
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, jumpHigh);
                }
            }
            else
            {
                if (transform.position.x > col.transform.position.x)
                {

                    mybody.velocity = new Vector2(speed / 2, 0);
                }
                else
                {

                    mybody.velocity = new Vector2(-speed / 2, 0);
                }
            }
        }
    }
    //--------end ontriggerStay-----------

}
