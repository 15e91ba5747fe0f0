/*
 * Drives an enemy in a 2D Unity scene. Each frame it advances timers and copies its state flags
 * into the Animator. Once a three-second start delay has passed, and no hurt, death or blocking
 * skill state is active, it rolls a random number to walk, stop, jump or start one of three
 * skills. Skills set a flag, reset their cooldown and start coroutines that spawn projectiles
 * after short delays. Update ends sk1 and sk2 after fixed times and runs the hovering sk3 phase.
 * Trigger callbacks set hurt flags and knockback, and Update then calls HealthEne every frame
 * until the hurt time runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DieDaraE : MonoBehaviour
{
    Rigidbody2D mybody;
    Animator myanim;
    /// <summary>
    /// Found in Start by the tag "pla"; each frame the enemy turns to face it by comparing x
    /// positions.
    /// </summary>
    public GameObject plaa;

    public float speed;
    public float jumpHigh;
    bool R;
    bool L;

    /// <summary>
    /// Recomputed every frame by a 0.1-radius circle overlap at ce against the layers in las.
    /// </summary>
    public bool ground;
    /// <summary>
    /// Marks the single extra jump as used; it is reset every frame the enemy is grounded.
    /// </summary>
    public bool doubleJump;
    public Transform ce;
    public LayerMask las;

    public bool att;
    public float attTimer;
    public float MaxAttTimer;

    public Transform ban;
    public GameObject bo;

    public GameObject bombTh;
    public GameObject chimB;
    public GameObject nhenBomb;

    /// <summary>
    /// While sk1 or sk2 is set, Movve does not run. While sk3 is set, Movve still runs, so Skill1
    /// and Skill2 can fire extra shots during the hover.
    /// </summary>
    public bool sk1;
    public bool sk2;
    public bool sk3;

    public float demSkil1;
    public float demSkil2;
    public float demSkil3;

    /// <summary>
    /// Seconds since each skill last started; Movve compares them with max1..max3 as cooldowns.
    /// </summary>
    public float t1;
    public float t2;
    public float t3;

    public float max1;
    public float max2;
    public float max3;

    public bool hurt;

    /// <summary>
    /// These select which HealthEne method Update calls each frame, for hu1 or hu2 seconds
    /// respectively.
    /// </summary>
    public bool hurt1;
    public bool hurt2;
    public float hu1;
    public float hu2;
    float ht1;
    float ht2;

    /// <summary>
    /// die drives the knockdown animation and is cleared when a hurt timer ends; chet is set once
    /// HealthEne.Mau reaches zero and is never cleared here.
    /// </summary>
    public bool die;
    public bool chet;

    public float Mau;
    public float mauMax;

    /// <summary>
    /// Counts up from zero in Start and stops growing once it reaches 3; Movve only runs after it
    /// passes 3.
    /// </summary>
    public float demm;

    /// <summary>
    /// Time since the last sk3 projectile; a new one is launched each time it exceeds t3Max.
    /// </summary>
    public float t3t;
    public float t3Max;
    
    /// <summary>
    /// The attack sight check is a line cast from stat to attt against the layers in mas.
    /// </summary>
    public Transform stat;
    public Transform attt;
    public bool sightAtt;
    public LayerMask mas;
    // Start is called before the first frame update
    void Start()
    {
        demm = 0;
        plaa = GameObject.FindGameObjectWithTag("pla");
        Mau = mauMax;
        t1 = 0;
        t2= 0;
        t3 = 0;
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Creates the start-up delay before the enemy begins its random movement.
        if (demm < 3)
        {
            demm += Time.deltaTime;
        }

        // These timers grow without limit until the matching skill starts and resets them to zero.
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;

        Aniim();

        if (HealthEne.Mau <= 0)
        {
            chet = true;
        }

        if (!hurt && demm > 3 && !chet && !die && !sk1 && !sk2)
        {
            Movve();
        }


        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);

        // A new coroutine starts on every frame, and each one applies its flip half a second
        // later. Facing therefore lags the player's position by about 0.5 s, and a flip is skipped
        // if sk1 is active when it lands.
        if(transform.position.x > plaa.transform.position.x)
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


        // sightAtt is looked for only while alive and outside hurt and skill states. Otherwise it
        // stays cleared, and Attackk does not run.
        sightAtt = false;
        if (!hurt && !chet && !sk1 && !sk2 && !sk3)
        {
            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
        }
        


        // Attacking makes the enemy creep forward at a quarter of its speed in the direction it
        // faces.
        if (sightAtt)
        {
            Attackk();
        }
        else
        {
            att = false;
        }

        // sk1 only lasts a little over 0.1 s. At 60 fps that is about seven frames; the projectile
        // itself comes from SKK1.
        if (sk1)
        {
            
            demSkil1 += Time.deltaTime;
            if (demSkil1 > 0.1f)
            {
                demSkil1 = 0;
                sk1 = false;
            }
        }
        else
        {
            demSkil1 = 0;
        }

        // sk2 lasts just over one second, which covers both SKK2 shots at 0.2 s and 0.4 s.
        if(sk2)
        {
            demSkil2 += Time.deltaTime;
            if (demSkil2 > 1f)
            {
                demSkil2 = 0;
                sk2 = false;
            }

        }
        else
        {
            demSkil2 = 0;
        }

        // During sk3, gravity is 0 and y is capped at 0.7, so the enemy hovers. For example, with
        // t3Max = 0.5 it launches about a dozen projectiles before gravity returns to 3 after six
        // seconds.
        if (sk3)
        {
            mybody.gravityScale = 0;

            if (transform.position.y > 0.7f)
            {
                transform.position = new Vector3(transform.position.x, 0.7f, transform.position.z);
            }

            t3t += Time.deltaTime;
            if (t3t > t3Max)
            {
                StartCoroutine(SKK3());
                t3t = 0;
            }

            demSkil3 += Time.deltaTime;
            if (demSkil3 > 6)
            {
                mybody.gravityScale = 3;
                t3t = 0;
                demSkil3 = 0;
                sk3 = false;
                
            }
        }
        else
        {
            t3t = 0;
            demSkil3 = 0;
        }



        // TruMau is called once per frame for about hu1 seconds, so the number of calls depends on
        // the frame rate. When either hurt timer ends, it clears hurt and die, even if the other
        // timer is still running.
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
    /// Faces left (negative x scale), which is used when the enemy is to the right of the player.
    /// </summary>
    IEnumerator XOOay1()
    {
        yield return new WaitForSeconds(0.5f);
        if (!sk1)
        {
            transform.localScale = new Vector3(-3, 3, 1);
        }
    }
    

    IEnumerator XOOay2()
    {
        yield return new WaitForSeconds(0.5f);
        if (!sk1)
        {
            transform.localScale = new Vector3(3, 3, 1);
        }
    }


    /// <summary>
    /// These parameter names must match the Animator controller's parameters exactly.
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
    /// Random.Range with int arguments excludes the maximum, so k is between 1 and 149. A walk step
    /// has 10/149 odds, a grounded stop has 4/149 odds (k 11 to 14), and the jump and each skill
    /// have 1/149 odds each. Skills also need their cooldown to have elapsed.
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

            if (k == 20 && t1 >= max1)
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
                Skill1();
            }

            if (k == 30 && t2 >= max2)
            {
                Skill2();
            }

            if(k == 40 && t3>= max3)
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
                Skill3();
            }
        }
    }

    

    /// <summary>
    /// On the ground both branches run: the first jump also marks doubleJump as used, but the flag
    /// resets while grounded. In the air, one further jump is allowed until the enemy lands.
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
        if (transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(speed/4, mybody.velocity.y);
        }
        else
        {
            mybody.velocity = new Vector2(-speed/4, mybody.velocity.y);
        }
    }

    /// <summary>
    /// Outside sk3, a skill needs the enemy to be grounded with no other skill active. During sk3,
    /// only the projectile fires and sk1 is not set.
    /// </summary>
    public void Skill1()
    {
        if (ground && !hurt && !sk2 && !sk3)
        {
            ce.gameObject.GetComponent<AudioSource>().Play();
            t1 = 0;
            sk1 = true;
            StartCoroutine(SKK1());
        }

        if (sk3)
        {
            t1 = 0;
            StartCoroutine(SKK1());
        }
    }

    /// <summary>
    /// After 0.2 s it spawns bo at the enemy's x, but at the prefab's own y and z. The shot moves
    /// at 7 units per second in the direction the enemy faces at that moment, and its sprite is
    /// mirrored when facing left.
    /// </summary>
    IEnumerator SKK1()
    {

        yield return new WaitForSeconds(0.2f);

        GameObject BanC = Instantiate(bo, new Vector3(transform.position.x, bo.transform.position.y, bo.transform.position.z), Quaternion.identity);

        if (transform.localScale.x > 0)
        {
            BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(7, 0);
        }
        else
        {
            BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
            BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-7, 0);
        }

        
    }

    /// <summary>
    /// During sk3, a bombTh is dropped at the enemy's position instead of the normal two-shot
    /// volley.
    /// </summary>
    public void Skill2()
    {
        if (ground && !hurt && !sk1 && !sk3)
        {
            ban.gameObject.GetComponent<AudioSource>().Play();
            t2 = 0;
            StartCoroutine(SKK2());
            sk2 = true;
            
        }

        if (sk3)
        {
            t2 = 0;
            Instantiate(bombTh, transform.position, Quaternion.identity);
        }


    }

    /// <summary>
    /// Fires two shots, 0.2 s apart, from the ban point. Each shot is skipped if the enemy is hurt
    /// or knocked down when its turn comes.
    /// </summary>
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(0.2f);

        if (!hurt && !die)
        {
            GameObject BanC = Instantiate(chimB, new Vector3(ban.transform.position.x, ban.transform.position.y, chimB.transform.position.z), Quaternion.identity);

            if (transform.localScale.x > 0)
            {
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(7, 0);
            }
            else
            {
                BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-7, 0);
            }
        }

        yield return new WaitForSeconds(0.2f);

        if(!hurt && !die)
        {
            GameObject BanC = Instantiate(chimB, new Vector3(ban.transform.position.x, ban.transform.position.y, chimB.transform.position.z), Quaternion.identity);

            if (transform.localScale.x > 0)
            {
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(7, 0);
            }
            else
            {
                BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-7, 0);
            }
        }
    }

    /// <summary>
    /// Only sets the flag and jumps; Update then holds the enemy in the hover and fires the
    /// projectiles.
    /// </summary>
    public void Skill3()
    {
        if (ground && !hurt && !sk1 && !sk2)
        {
            t3 = 0;
            sk3 = true;
            Jumpp();
        }
    }

    /// <summary>
    /// Each projectile is thrown forward at a random 3 to 4 units per second, plus 3 units per
    /// second upward.
    /// </summary>
    IEnumerator SKK3()
    {
        yield return new WaitForSeconds(0.05f);

        GameObject BanC = Instantiate(nhenBomb, new Vector3(ban.transform.position.x, ban.transform.position.y, nhenBomb.transform.position.z), Quaternion.identity);

        if (transform.localScale.x > 0)
        {
            BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(3f, 4f), 3);
        }
        else
        {
            BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
            BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-4f, -3f), 3);
        }

    }

    /// <summary>
    /// Knockback always points away from the collider: if the enemy is right of it, x is positive.
    /// Random.Range(1, 9) gives 1 to 8, so "danh" and "cau" cause a full knockdown with a launch
    /// one time in eight. Otherwise the enemy slides back at half speed with no vertical velocity.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "danh")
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
                    mybody.velocity = new Vector2(speed / 2, 0);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed / 2, 0);
                }
            }
        }

        if(col.tag == "cau")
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

        if(col.tag == "giu")
        {
            hurt = true;
            hurt1 = true;
        }

        // The "box" tag knocks the enemy down without changing its velocity, while "bay" and "kik"
        // always launch it.
        if(col.tag == "box")
        {
            hurt = true;
            hurt2 = true;
            die = true;
        }

        if(col.tag == "bay")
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

        if(col.tag == "kik")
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
    /// This runs on every physics step while the overlap lasts. Contact therefore keeps re-arming
    /// the hurt flags right after a timer clears them, and "cau" rerolls its one-in-eight knockdown
    /// on each step.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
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

        // The "len" tag pushes the enemy up at a quarter of jumpHigh on each step and zeroes its
        // horizontal speed.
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
