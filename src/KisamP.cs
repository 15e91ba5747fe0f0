/*
 * Runs a fighter that rolls random actions each frame and turns toward the object tagged "ene",
 * looking it up again on every Update. It attacks while a linecast from stat to attt meets the mas
 * layers and reacts to tagged trigger colliders with stuns and knockdowns. Update first advances
 * the warm-up and cooldown clocks and sends last frame's state to the Animator. It then runs
 * Movve, refreshes ground, and ends any skill or hurt state whose timer has run out. Health is
 * checked and reduced through the static HealthPla.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KisamP : MonoBehaviour {
    private Rigidbody2D mybody;
    private Animator myanim;
    public GameObject plaa;
    public float speed;

    public float jumpHigh;
    private bool R;
    private bool L;

    /// <summary>
    /// ground comes from a 0.1-radius circle at ce against las, and each frame it is true clears
    /// doubleJump.
    /// </summary>
    public bool ground;
    public bool doubleJump;
    public Transform ce;
    public LayerMask las;

    public bool att;
    public float attTimer;
    public float MaxAttTimer;
    public Transform ban;


    public GameObject skil1;
    public GameObject skil2;
    public GameObject skil3;
    /// <summary>
    /// sk1–sk3 flag a running skill and demSkil1–3 time it. t1–t3 measure time since each skill
    /// last began, and a skill is ready once t reaches its max.
    /// </summary>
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

    /// <summary>
    /// hurt stuns the fighter, while hurt1 and hurt2 time the stun against hu1 and hu2. The first
    /// to finish clears hurt and die for both.
    /// </summary>
    public bool hurt;
    public bool hurt1;
    public bool hurt2;
    public float hu1;
    public float hu2;
    private float ht1;
    private float ht2;

    /// <summary>
    /// die is a temporary knockdown. chet becomes true once HealthPla.Mau is 0 or less and stays
    /// true.
    /// </summary>
    public bool die;
    public bool chet;

    public float Mau;
    public float mauMax;
    /// <summary>
    /// demm is a spawn warm-up: it grows until it reaches 3, and Movve runs only once it is above
    /// 3.
    /// </summary>
    public float demm;

    public Transform stat;
    public Transform attt;
    public bool sightAtt;
    public LayerMask mas;

    void Start()
    {
        demm = 0;
        plaa = GameObject.FindGameObjectWithTag("ene");
        Mau = mauMax;
        t1 = 0;
        t2 = 0;
        t3 = 0;
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
       
    }

    void Update()
    {
        // The lookup repeats every frame, so the target changes whenever a different object
        // carries the "ene" tag.
        plaa = GameObject.FindGameObjectWithTag("ene");
        if (demm < 3)
        {
            demm = demm + Time.deltaTime;
        }
        t1 = t1 + Time.deltaTime;
        t2 = t2 + Time.deltaTime;
        t3 = t3 + Time.deltaTime;
        // Aniim reads the flags before this frame updates them, so the Animator always lags one
        // frame behind.
        Aniim();

        if (HealthPla.Mau <= 0)
        {
            chet = true;
        }

        // Skills 1 and 3 still allow random actions, but skill 2, a stun, a knockdown or death
        // stop them.
        if (!hurt && demm > 3 && !chet && !die && !sk2)
        {
            Movve();
        }

        // The Movve call above still saw last frame's ground.
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);

        // A new 0.5 s delayed flip starts each frame, so the fighter turns toward the target about
        // half a second late.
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

        // Outside this condition sightAtt stays cleared, so Attackk does not run while dead, hurt
        // or in a skill.
        sightAtt = false;
        if (!hurt && !chet && !sk1 && !sk2 && !sk3)
        {
            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            // sightAtt becomes true when the segment from stat to attt meets any collider on mas.
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
        }
        if (sightAtt)
        {
            Attackk();
        }
        else
        {
            att = false;
        }


        if (sk1)
        {
            // Held at 0 for just over 1 s, which also zeroes the knockback.
            speed = 0;
            jumpHigh = 0;
            demSkil1 = demSkil1 + Time.deltaTime;
            // After just over 1 s, speed and jumpHigh return to the fixed 10 and 12, not to their
            // inspector values.
            if (demSkil1 > 1)
            {
                speed = 10;
                jumpHigh = 12;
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
            // Skill 2 freezes movement for just over 3 s, and sk2 also keeps Movve from running.
            speed = 0;
            jumpHigh = 0;
            demSkil2 = demSkil2 + Time.deltaTime;
            if (demSkil2 > 3)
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

        if (sk3)
        {
            // Movve walks at 40 during the dash.
            speed = 40;
            jumpHigh = 0;
            demSkil3 = demSkil3 + Time.deltaTime;
            if (demSkil3 > 4)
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

        // TruMau is called every frame until ht1 exceeds hu1. At 60 fps with hu1 = 0.5, that is
        // about 31 calls from one hit.
        if (hurt1)
        {
            HealthPla.TruMau();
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
            // The same pattern applies with TruNhiuMau. When both timers run, the shorter one ends
            // hurt while the longer keeps calling.
            HealthPla.TruNhiuMau();
            ht2 = ht2 + Time.deltaTime;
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
    /// A negative x scale faces left and a positive one faces right, both at size 3.6.
    /// </summary>
    IEnumerator XOOay1()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(-3.6f, 3.6f, 1f);
    }

    IEnumerator XOOay2()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(3.6f, 3.6f, 1f);
    }

    private void Aniim()
    {
        myanim.SetBool("ground", ground);
        myanim.SetBool("att", att);
        myanim.SetBool("skil1", sk1);
        myanim.SetBool("skil2", sk2);
        myanim.SetBool("skil3", sk3);
        myanim.SetBool("hurt", hurt);
        myanim.SetBool("die", die);
        myanim.SetBool("chet", chet);
        // Only the absolute horizontal speed is passed, so the parameter is the same for either
        // direction.
        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
    }

    private void Movve()
    {
        // k runs 1 to 149 because the int max is exclusive: 1–10 walk (10 in 149), 11–14 stop when
        // grounded, 80 jump, 20/30/40 a ready skill.
        int k = Random.Range(1, 150);

        if (!hurt)
        {
            if (k >= 1 && k <= 10)
            {
                if (transform.localScale.x > 0)
                {
                    // Walking sets vx to plus or minus speed by the sign of the x scale and keeps
                    // vy, for example -10 when facing left.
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
            // A skill fires only on its own exact roll with its cooldown done, and the skill
            // method checks ground and the other skills on top of that.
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
    /// Both branches may apply in one call. Airborne, a jump is allowed only if doubleJump is still
    /// false, and using it sets doubleJump.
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

    /// <summary>
    /// While the linecast keeps hitting, this runs every frame and moves the fighter forward at a
    /// quarter of speed, for example 2.5 at 10.
    /// </summary>
    public void Attackk()
    {
        att = true;
        if (transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(speed / 4, mybody.velocity.y);
        }
        else
        {
            mybody.velocity = new Vector2(-speed / 4, mybody.velocity.y);
        }
    }

    public void Skill1()
    {
        // The cooldown t1 restarts only when the skill truly begins, so a blocked call does not
        // waste it.
        if (ground && !hurt && !sk2)
        {
            ban.gameObject.GetComponent<AudioSource>().Play();
            t1 = 0;
            sk1 = true;
            StartCoroutine(SKK1());
        }
    }

    IEnumerator SKK1()
    {
        yield return new WaitForSeconds(0.4f);
        // With & the result matches && here. A stun or knockdown during the 0.4 s delay means no
        // projectile is created.
        if (!hurt & !die)
        {
            GameObject BanC = Instantiate(skil1, new Vector3(ban.transform.position.x, ban.transform.position.y, skil1.transform.position.z), Quaternion.identity);
            if (transform.localScale.x > 0)
            {
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(20f, 0);
            }
            else
            {
                // When facing left, the spawned object's x scale is mirrored and its speed is -20.
                BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-20f, 0);
            }
        }
    }

    public void Skill2()
    {
        if (ground && !hurt && !sk1 && !sk3)
        {
            ce.gameObject.GetComponent<AudioSource>().Play();
            t2 = 0;
            sk2 = true;
            StartCoroutine(SKK2());
        }
    }

    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(0.4f);
        // The spawn uses this fighter's x with the prefab's own y and z.
        Instantiate(skil2, new Vector3(transform.position.x, skil2.transform.position.y, skil2.transform.position.z), Quaternion.identity);
    }

    public void Skill3()
    {
        if (ground && !hurt && !sk1 && !sk2)
        {
            t3 = 0;
            sk3 = true;
            StartCoroutine(SKK3());
        }
    }

    IEnumerator SKK3()
    {
        // skil3 is spawned immediately at the prefab's saved position, and 0.4 s later the fighter
        // moves at 30 with vy set to 0.
        Instantiate(skil3, skil3.transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.4f);
        if (transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(30f, 0);
        }
        else
        {
            mybody.velocity = new Vector2(-30f, 0);
        }
    }


    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "danh")
        {
            GetComponent<AudioSource>().Play();
            hurt = true;
            hurt1 = true;
            // The range 1 to 8 gives a one-in-eight knockdown with a launch away from the
            // collider. Otherwise the push is half the current speed, so 0 in skills 1–2 and 20 in
            // skill 3.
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

        // "cau" behaves like "danh" without the sound and uses the hurt2 timer.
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

        // A stun alone, with no change to velocity.
        if (col.tag == "giu")
        {
            hurt = true;
            hurt1 = true;
        }

        // A knockdown that leaves the body's motion untouched.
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

            // Every physics step in contact, the fighter is knocked down and lifted at a quarter
            // of jumpHigh, for example 3 when it is 12.
            mybody.velocity = new Vector2(0, jumpHigh / 4);

        }

        // While contact lasts, the 1-in-8 knockdown roll repeats every physics step.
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
