/*
 * Drives a computer-controlled fighter. Each frame it advances the cooldown counters t1 to t3 and,
 * after a delay of about three seconds, lets Movve roll a random action. It turns toward the
 * object tagged "ene" with a half-second lag, and sets att while a linecast from stat to attt hits
 * the mas layers. Skill flags expire on their own timers, and the trigger handlers turn incoming
 * tags into hurt flags and knockback. While hurt1 or hurt2 is set, Update calls HealthPla.TruMau
 * or TruNhiuMau every frame until hu1 or hu2 seconds pass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SasoriP : MonoBehaviour {

    private Rigidbody2D mybody;
    private Animator myanim;
    /// <summary>
    /// Looked up again every Update, so a replacement "ene" object is picked up; if none exists,
    /// the facing check throws.
    /// </summary>
    public GameObject plaa;

    public float speed;
    public float jumpHigh;

    private bool R;
    private bool L;
    public bool ground;
    public bool doubleJump;

    public Transform ce;
    public LayerMask las;

    public bool att;
    public float attTimer;
    public float MaxAttTimer;

    public  Transform ban;
    public GameObject Sa;
    public GameObject SaU;

    /// <summary>
    /// sk flags mark an active skill, demSkil counts how long it has run, t counts time since its
    /// last use, and max is the cooldown Movve waits for.
    /// </summary>
    public bool sk1, sk2, sk3;
    public float demSkil1, demSkil2, demSkil3;
    public float t1, t2, t3;
    public float max1, max2, max3;

    /// <summary>
    /// hurt blocks movement and skills. hurt1 and hurt2 pick which HealthPla method runs each
    /// frame, for hu1 or hu2 seconds as timed by ht1 and ht2.
    /// </summary>
    public bool hurt, hurt1, hurt2;
    public float hu1, hu2;
    private float ht1, ht2;

    /// <summary>
    /// die is cleared when a hurt timer ends. chet is set once HealthPla.Mau is zero or below, and
    /// nothing here clears it.
    /// </summary>
    public bool die, chet;

    public float Mau, mauMax;
    /// <summary>
    /// Seconds since Start, stopped once it reaches 3; Movve only runs after it passes 3.
    /// </summary>
    public float demm;

    public Transform stat,attt;
    public bool sightAtt;
    public LayerMask mas;
	// Use this for initialization
	void Start () {
        demm = 0;
        plaa = GameObject.FindGameObjectWithTag("ene");
        Mau = mauMax;
        t1 = 0;
        t2 = 0;
        t3 = 0;
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {plaa = GameObject.FindGameObjectWithTag("ene");
        // demm stops growing on the first frame it reaches 3. For example, 2.99 plus 0.02 gives
        // 3.01, which then passes the demm > 3 check below.
        if (demm < 3) demm += Time.deltaTime;
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        Aniim();
        if (HealthPla.Mau <= 0)
        {
            chet = true;
        }

        // sk1 is not in this list, so random actions keep rolling during the long sk1 skill, while
        // sk2 and sk3 hold the fighter still.
        if (!hurt && demm > 3 && !chet && !die && !sk3 && !sk2)
        {
            Movve();
        }
        
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);
        // A new coroutine starts every frame, so many are pending at once. Each one sets the scale
        // 0.5 s later, so the facing follows the target with a half-second lag.
        if (transform.position.x > plaa.transform.position.x)
        {
            StartCoroutine(XOOay1());
        }
        else
        {
            StartCoroutine(XOOay2());

        }
        
        if (ground)
       {
            doubleJump = false;
        }

        // The sight line is cast only when alive, not hurt and no skill is active. Otherwise
        // sightAtt stays cleared and att follows it.
        sightAtt = false;
        if (!hurt && !chet && !sk1 && !sk2 && !sk3)
        {
            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
        }
        // att is held true only on frames with line of sight; no attack timer is used here.
        if (sightAtt)
        {
            Attackk();
        }
        else
        {
            att = false;
        }
        
        // sk1 lasts just over 2 seconds. The counter is zeroed whenever the skill is inactive, so
        // each use starts fresh.
        if (sk1)
        {
           demSkil1 += Time.deltaTime;
            if (demSkil1 > 2)
            {
                demSkil1 = 0;
                sk1 = false;
            }
        }
        else
        {
            demSkil1 = 0;
        }
        // sk2 clears after 0.1 s, before SKK2 spawns its projectile at 0.2 s, so the check in SKK2
        // only looks at hurt and die.
        if (sk2)
        {
            demSkil2 += Time.deltaTime;
            if (demSkil2 > 0.1f)
            {
                demSkil2 = 0;
                sk2 = false;
            }            
        }
        else
        {
            demSkil2 = 0;
        }
        if (sk3)
        {
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 0.3f)
            {
                demSkil3 = 0;
                sk3 = false;
            }            
        }
        else
        {
            demSkil3 = 0;
        }

 
        // TruMau runs once per frame, so the number of calls depends on frame rate. With hu1 at
        // 0.5 and 60 fps, it runs 31 times.
        if (hurt1)
        {
          
           HealthPla.TruMau();
            
           ht1 += Time.deltaTime;
            if (ht1 > hu1)
            {
                die = false;
                ht1 = 0;
                hurt = false;
                hurt1 = false;
                
                
            }
        }
        // hurt1 and hurt2 can run together; whichever finishes first clears hurt and die, even
        // while the other is still counting.
        if (hurt2)
        {
            HealthPla.TruNhiuMau();
            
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
    /// Faces left by setting an x scale of -3 after 0.5 s; XOOay2 below faces right the same way.
    /// </summary>
    IEnumerator XOOay1()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(-3, 3, 1);
    }
    IEnumerator XOOay2()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(3, 3, 1);
    }

    /// <summary>
    /// Called before this frame's state changes, so the Animator sees the flags as the previous
    /// frame left them.
    /// </summary>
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
        

        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
    }


    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so k is 1 to 149. Rolls 1-10 walk in
    /// the facing direction, 11-14 stop if grounded, and 80 jumps. Rolls 20, 30 and 40 try a skill
    /// whose cooldown has elapsed. Any other roll keeps the current velocity.
    /// </summary>
    void Movve()
    {
        int k = Random.Range(1, 150);
        if (!hurt)
        {
             if (k >= 1 && k <= 10)
            {
                if (transform.localScale.x > 0)
                {
                  mybody.velocity = new Vector2(speed, mybody.velocity.y);
                }
                else
                {
                      mybody.velocity = new Vector2(-speed, mybody.velocity.y);
                }
            }
            if (k > 10 && k < 15 && ground)
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
            }
            if (k == 80)
            {
                Jumpp();
            }
            // Zeroes x velocity first, even if Skill1 then refuses because the fighter is not
            // grounded.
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

   /// <summary>
   /// On the ground both branches run, because Update has just cleared doubleJump. A grounded jump
   /// therefore also spends the double jump until the next grounded frame re-arms it.
   /// </summary>
   public void Jumpp()
    {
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

    public void Attackk()
    {
       
            att = true;
       


    }


    /// <summary>
    /// Does not check the cooldown itself; Movve compares t1 with max1 before calling. Needs ground
    /// and no other active skill, then restarts t1 from zero.
    /// </summary>
    public void Skill1()
    {
        if (ground && !hurt && !sk2 && !sk3)
        {
            ban.gameObject.GetComponent<AudioSource>().Play();
            t1 = 0;

            sk1 = true;
        }
    }

    public void Skill2()
    {
        if (ground && !hurt && !sk1 && !sk3)
        {
            ban.gameObject.GetComponent<AudioSource>().Play();
            t2 = 0;

            sk2 = true;
            StartCoroutine(SKK2());
        }
    }

    /// <summary>
    /// Spawns Sa at ban's x and y with the prefab's own z, moving at 18 units per second toward the
    /// facing side and mirrored when facing left. Skipped if hurt or die was set during the 0.2 s
    /// wait.
    /// </summary>
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(0.2f);
        if (!hurt && !die)
        {
            GameObject BanC = Instantiate(Sa, new Vector3(ban.transform.position.x, ban.transform.position.y, Sa.transform.position.z), Quaternion.identity);
            if (transform.localScale.x > 0)
            {
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(18, 0);
            }
            else
            {
               BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
               BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-18, 0);
            }
        }
    }

    public void Skill3()
    {
        if (ground && !hurt && !sk1 && !sk2 )
        {
            // Plays the AudioSource on ce, not on ban as the other skills do.
            ce.GetComponent<AudioSource>().Play();
            t3 = 0;

            sk3 = true;
            StartCoroutine(SKK3());
        }
    }

    /// <summary>
    /// Spawns SaU at ban after 0.3 s, with no velocity set here, unless hurt or die was set in the
    /// meantime.
    /// </summary>
    IEnumerator SKK3()
    {
        yield return new WaitForSeconds(0.3f);
        if (!hurt && !die)
        {
            Instantiate(SaU, new Vector3(ban.transform.position.x, ban.transform.position.y, SaU.transform.position.z), Quaternion.identity);
        }
                
    }



    /// <summary>
    /// Each tag is tested on its own. danh and cau roll k from 1 to 8, so one hit in eight sets die
    /// and launches the fighter up and away from the collider; the rest push it away at half speed.
    /// bay and kik always set die and launch, box sets die without moving it, and giu only starts
    /// hurt1.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "danh")
        {
            GetComponent<AudioSource>().Play();
            hurt = true;
            hurt1 = true;
            int k = Random.Range(1, 9);
            if (k == 1)
            {
                die = true;
                // Being to the right of the collider gives positive x, so the push always points
                // away from it.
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
                    mybody.velocity = new Vector2(speed / 2, 0);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed / 2, 0);
                }
            }
        }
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

    /// <summary>
    /// Runs on every physics step of an overlap, so cau rerolls its one-in-eight knockdown each
    /// step. Box, giu and len raise the hurt flags again as soon as the timer clears them. len
    /// pushes straight up at a quarter of jumpHigh.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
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
        if (col.tag == "len")
        {

            hurt = true;
            hurt1 = true;
            die = true;
            mybody.velocity = new Vector2(0, jumpHigh / 4);
        }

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
                    mybody.velocity = new Vector2(speed / 2, 0);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed / 2, 0);
                }
            }
        }
    }

    
    
}
