/*
 * Drives a computer-controlled Rigidbody2D fighter that turns toward the object tagged "pla",
 * wanders and casts three skills at random, attacks when a linecast hits, and reacts to trigger
 * hits. Update is the hub: it advances the cooldowns t1 to t3, the skill durations and the hurt
 * recovery timers, and feeds every flag to the Animator through Aniim. It calls Movve only after a
 * three-second start delay and while none of hurt, die, chet, sk2 or sk3 is set. The trigger
 * handlers set flags and a knockback velocity that Update later clears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SasoriE : MonoBehaviour
{
    private Rigidbody2D mybody;
    private Animator myanim;
    public GameObject plaa;
    public float speed;
    public float jumpHigh;
    private bool R, L;

    public bool ground;
    public bool doubleJump;
    public Transform ce;
    public LayerMask las;

    public bool att;
    public float attTimer;
    public float MaxAttTimer;
    public Transform ban;
    public GameObject Sa;
    public GameObject SaU;

    public bool sk1;
    public bool sk2;
    public bool sk3;

    public float demSkil1;
    public float demSkil2;
    public float demSkil3;

    public float t1;
    public float t2;
    public float t3;
    public float max1;
    public float max2;
    public float max3;

    public bool hurt;
    public bool hurt1, hurt2;
    public float hu1;
    public float hu2;
    /// <summary>
    /// Seconds spent in the current hurt1 and hurt2 recovery; each returns to zero once it passes
    /// hu1 or hu2.
    /// </summary>
    private float ht1, ht2;
    public bool die;
    public bool chet;

    public float Mau;
    public float mauMax;

    public float demm;

    public Transform stat;
    public Transform attt;
    public bool sightAtt;
    public LayerMask mas;
    // Start is called before the first frame update
    void Start()
    {
        // demm climbs to 3 in Update, and Movve stays off until it passes 3, so a new fighter
        // stands idle first.
        demm = 0;
        plaa = GameObject.FindGameObjectWithTag("pla");
        Mau = mauMax;

        t1 = 0;
        t2 = 0;
        t3 = 0;

        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (demm < 3)
        {
            demm += Time.deltaTime;
        }
        
        // Cooldowns grow without limit; a skill is ready once its counter reaches max1, max2 or
        // max3, and casting resets that counter to zero.
        t1 = t1 + Time.deltaTime;
        t2 = t2 + Time.deltaTime;
        t3 = t3 + Time.deltaTime;

        Aniim();

        // HealthEne.Mau is read through the type, so every SasoriE checks one shared value.
        // Nothing in this class clears chet once set.
        if(HealthEne.Mau <= 0)
        {
            chet = true;
        }

        if(!hurt && demm > 3 && !chet && !die && !sk3 && !sk2)
        {
            Movve();
        }
        
        // Movve ran above with the previous frame's ground result.
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);

        // A new coroutine starts every frame and each sets the scale half a second later, so the
        // fighter turns about 0.5 s after crossing sides. Positive X scale is what Movve and SKK2
        // treat as facing +x.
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

        // While dead, hurt or casting, sightAtt is not cast and stays cleared.
        sightAtt = false;
        if(!hurt && !chet && !sk1 && !sk2 && !sk3)
        {
            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
        }
        
        // att is only an Animator flag; it stays true each frame the line hits and drops on the
        // first miss.
        if (sightAtt)
        {
            Attackk();
        }
        else if (!sightAtt)
        {
            att = false;
        }

        // sk1 clears after just over 2 s, sk2 after 0.1 s, sk3 after 0.3 s. Each counter is zeroed
        // while its skill is off, so every cast times from zero.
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

        // TruMau is called once per frame while hurt1 holds, not once per hit. When ht1 passes
        // hu1, hurt and die clear together with hurt1; hurt is shared with the hurt2 recovery
        // below, which uses TruNhiuMau, ht2 and hu2 the same way.
        if (hurt1)
        {
            HealthEne.TruMau();
            ht1 = ht1 + Time.deltaTime;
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
            ht2 = ht2 + Time.deltaTime;
            if(ht2 > hu2)
            {
                die = false;
                ht2 = 0;
                hurt = false;
                hurt2 = false;
            }
        }

    }
    IEnumerator XOOay1()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(-3f, 3f, 1f);
    }
    IEnumerator XOOay2()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(3f, 3f, 1f);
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

        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
    }

    void Movve()
    {
        // The int overload excludes the upper bound, so k is 1 to 149. Values 1 to 10 move in the
        // facing direction, 11 to 14 stop if grounded, 80 jumps, and 20, 30, 40 try the three
        // skills when ready; any other k keeps the current velocity.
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

            if (k > 10 && k < 15)
            {
                if (ground)
                {
                    mybody.velocity = new Vector2(0, mybody.velocity.y);

                }

            }


            if (k == 80)
            {
                Jumpp();
            }

            if (k == 20)
            {
                if (t1 >= max1)
                {
                    // Speed is zeroed even if Skill1 then refuses to start.
                    mybody.velocity = new Vector2(0, mybody.velocity.y);
                    Skill1();

                }
            }

            if (k == 30)
            {
                if(t2 >= max2)
                {
                    Skill2();
                }
            }
            if (k == 40)
            {
                if (t3 >= max3)
                {
                    mybody.velocity = new Vector2(0, mybody.velocity.y);
                    Skill3();
                }
            }
        }
     }

    public void Jumpp()
    {
        // When grounded, Update has already cleared doubleJump, so both branches apply the same
        // velocity and doubleJump becomes true. In the air one extra jump remains until the next
        // grounded frame.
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

    public void Skill1()
    {
        // Each skill needs ground, no hurt and no other active skill; casting plays a sound and
        // restarts its cooldown.
        if(ground && !hurt && !sk2 && !sk3)
        {
            ban.gameObject.GetComponent<AudioSource>().Play();
            t1 = 0;
            sk1 = true;
        }
    }
    public void Skill2()
    {
        if(ground && !hurt && !sk1 && !sk3)
        {
            ban.gameObject.GetComponent<AudioSource>().Play();
            t2 = 0;
            sk2 = true;
            StartCoroutine(SKK2());
        }
    }
    /// <summary>
    /// Fires 0.2 s after the cast, by which time sk2 has already cleared at 0.1 s, and is skipped
    /// if hurt or die was set meanwhile. The copy keeps Sa's Z, moves at 18 units per second along
    /// the facing direction, and is mirrored when facing -x.
    /// </summary>
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(0.2f);
        if (!hurt && !die)
        {
            GameObject BanC = Instantiate(Sa, new Vector3(ban.transform.position.x, ban.transform.position.y, Sa.transform.position.z), Quaternion.identity);
            if (transform.localScale.x > 0)
            {
                
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(18f, 0f);
            }
            else
            {
                BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-18f, 0f);
            }
        }
    }
    public void Skill3()
    {
        if(ground && !hurt && !sk1 && !sk2)
        {
            ce.GetComponent<AudioSource>().Play();
            t3 = 0;
            sk3 = true;
            StartCoroutine(SKK3());
        }
    }
    /// <summary>
    /// Spawns SaU at ban 0.3 s after the cast with no velocity set here, unless hurt or die is set.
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
    /// Tags are tested independently. Each sets hurt plus hurt1 or hurt2, which picks the recovery
    /// timer and HealthEne call in Update. For "danh" and "cau", k is 1 to 8, so one hit in eight
    /// sets die and launches the fighter away at (±speed, jumpHigh); otherwise it is pushed away at
    /// half speed with no vertical velocity. "bay" and "kik" always launch, "box" sets die without
    /// a push, and "giu" only hurts.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "danh")
        {
            GetComponent<AudioSource>().Play();
            hurt = true;
            hurt1 = true;
            int k = Random.Range(1, 9);
            if(k == 1)
            {
                die = true;
                if(transform.position.x > col.transform.position.x)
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

        if(col.tag == "box")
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
    /// This runs every physics step while overlapping, so these tags keep re-setting the hurt flags
    /// after a recovery clears them. "cau" rolls its one-in-eight launch on every step. "len" sets
    /// die and forces the velocity to (0, jumpHigh/4).
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        
        if(col.tag == "box")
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
