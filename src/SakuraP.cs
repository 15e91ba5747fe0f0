/*
 * Drives a self-moving 2D fighter that keeps facing the object tagged "ene". Update advances skill
 * cooldowns, feeds flags to the Animator, makes random moves through Movve after a 3 second delay,
 * and attacks while a linecast from stat to attt hits mas. It also times the skill and hurt
 * windows. Skill methods set a flag and start coroutines that later spawn dap or bay. Tagged
 * triggers set the hurt flags, and Update clears them after hu1 or hu2 seconds while calling
 * HealthPla each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SakuraP : MonoBehaviour {

    void Start()
    {
        demm = 0;
        plaa = GameObject.FindGameObjectWithTag("ene");
        Mau = mauMax;
        t1 = 0;
        t2 = 0;
        t3 = 0;
        mybody = this.GetComponent<Rigidbody2D>();
        myanim = this.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // The "ene" target is found again every frame, so a replaced enemy is followed; one must
        // exist every frame for the facing check below.
        plaa = GameObject.FindGameObjectWithTag("ene");
        if (demm < 3)
        {
            demm += Time.deltaTime;
        }
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        // Aniim runs before this frame's checks, so the Animator gets the flags as left by the
        // previous Update and by any trigger callbacks since then.
        Aniim();
        if (HealthPla.Mau <= 0)
        {
            chet = true;
        }
        if (!hurt && demm > 3 && !chet && !die && !sk3 && !sk2)
        {
            Movve();
        }
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);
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
            // Landing resets doubleJump, so Jumpp can give one more boost in the air.
            doubleJump = false;
        }
        // sightAtt is looked for only while alive and outside hurt and skills; otherwise it stays
        // cleared.
        sightAtt = false;
        if (!hurt && !chet && !sk1 && !sk2 && !sk3)
        {
            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
        }
        // att stays true only while the linecast keeps hitting, and each such frame Attackk also
        // nudges the body forward.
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
        if (sk2)
        {
            speed = 0;
            jumpHigh = 0;
            demSkil2 += Time.deltaTime;
            if (demSkil2 > 1)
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
        // Skill 3 freezes speed and jumpHigh at 0 for just over 1 s, then sets them to 10 and 12.
        // Knockback from triggers during that time has no speed.
        if (sk3)
        {
            speed = 0;
            jumpHigh = 0;
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 1)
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
        // This is the hurt2 counterpart, timed by ht2 against hu2, calling HealthPla.TruNhiuMau
        // every frame while it lasts.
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
    /// This is a delayed flip toward a target on the left. Many may be pending at once, and the
    /// last one to finish sets the final scale.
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
    /// speed is sent as absolute horizontal velocity, so walking left or right gives the same
    /// value.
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
    /// k runs from 1 to 149, so a forward walk has a 10 in 149 chance per call. Each jump or skill,
    /// keyed to k 80, 20, 30 or 40, has a 1 in 149 chance, and a skill fires only once its cooldown
    /// has run.
    /// </summary>
    void Movve()
    {
        int k = Random.Range(1, 150);
        if (!hurt)
        {
            if (k >= 1 && k <= 10)
            {
                if (this.transform.localScale.x > 0)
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
            if (k == 20 && !att && (t1 >= max1))
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
                Skill1();
            }
            if (k == 30 && (t2 >= max2))
            {
                Skill2();
            }
            if (k == 40 && (t3 >= max3))
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
                Skill3();
            }
        }
    }
    public void Jumpp()
    {
        if (ground)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
        }
        if (!doubleJump)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
            this.doubleJump = true;
        }
    }
    public void Attackk()
    {

        att = true;
        if (this.transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(speed / 4, mybody.velocity.y);
        }
        else
        {
            mybody.velocity = new Vector2(-speed / 4, mybody.velocity.y);
        }

    }
    /// <summary>
    /// This starts skill 1 only when grounded, not hurt and with no other skill running. The
    /// cooldown is checked in Movve, not here, and t1 resets only when the skill starts.
    /// </summary>
    public void Skill1()
    {
        if (ground && !hurt && !sk3 && !sk2)
        {
            t1 = 0;
            gg.GetComponent<AudioSource>().Play();
            sk1 = true;
        }
    }
    /// <summary>
    /// This plays the AudioSource on ce's object, resets t2 and schedules the dap spawn in SKK2.
    /// </summary>
    public void Skill2()
    {
        if (ground && !hurt && !sk3 && !sk1)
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
        if (!die)
        {
            Instantiate(dap, new Vector3(transform.position.x, dap.transform.position.y, dap.transform.position.z), Quaternion.identity);
        }
    }
    public void Skill3()
    {
        if (ground && !hurt && !sk1 && !sk2)
        {
            gg.gameObject.GetComponent<AudioSource>().Play();
            t3 = 0;
            sk3 = true;
            StartCoroutine(SKK3());
        }
    }
    IEnumerator SKK3()
    {
        yield return new WaitForSeconds(0.1f);
        mybody.velocity = new Vector2(0, 17);
        yield return new WaitForSeconds(0.2f);
        Instantiate(bay, new Vector3(transform.position.x, bay.transform.position.y, bay.transform.position.z), Quaternion.identity);
    }
    /// <summary>
    /// Tags choose hurt1 or hurt2, and so the timer and HealthPla call used. "danh" and "cau" set
    /// die on a 1 in 8 roll and launch away at (±speed, jumpHigh); otherwise they push at half
    /// speed with no lift.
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
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, jumpHigh);
                }
            }
            else if (transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(speed / 2, 0);
            }
            else
            {
                mybody.velocity = new Vector2(-speed / 2, 0);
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
            else if (transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(speed / 2, 0);
            }
            else
            {
                mybody.velocity = new Vector2(-speed / 2, 0);
            }
        }
        // giu only starts a hurt1 window, with no knockback.
        if (col.tag == "giu")
        {
            hurt = true;
            hurt1 = true;
        }
        // box sets die without changing velocity.
        if (col.tag == "box")
        {
            hurt = true;
            hurt2 = true;
            die = true;
        }
        // bay and kik always set die and launch away from the collider, with the x comparison
        // picking the side.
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
        // len holds the body at a small upward speed of jumpHigh/4, e.g. 3 when jumpHigh is 12, on
        // each step of contact.
        if (col.tag == "len")
        {
            hurt = true;
            hurt1 = true;
            die = true;
            mybody.velocity = new Vector2(0, jumpHigh / 4);
        }
        // The 1 in 8 roll repeats on every physics step of contact, so a long overlap makes the
        // launch very likely.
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
            else if (transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(speed / 2, 0);
            }
            else
            {
                mybody.velocity = new Vector2(-speed / 2, 0);
            }
        }
    }

    private Rigidbody2D mybody;
    private Animator myanim;
    /// <summary>
    /// plaa is the target whose x sets facing; gg holds the AudioSource for skills 1 and 3.
    /// </summary>
    public GameObject plaa, gg;
    public float speed;
    public float jumpHigh;
    bool R, L;
    public bool ground;
    public bool doubleJump;
    /// <summary>
    /// ce is both the ground probe point and the source of skill 2's sound.
    /// </summary>
    public Transform ce;
    public LayerMask las;
    public bool att;
    public float attTimer;
    public float MaxAttTimer;
    public GameObject dap, bay;
    /// <summary>
    /// sk flags mark a running skill, demSkil the time it has run, t the time since its last start
    /// and max the cooldown.
    /// </summary>
    public bool sk1, sk2, sk3;
    public float demSkil1, demSkil2, demSkil3;
    public float t1, t2, t3;
    public float max1, max2, max3;
    public bool hurt;
    public bool hurt1;
    public bool hurt2;
    /// <summary>
    /// hu1 and hu2 are the hurt window lengths in seconds, counted by ht1 and ht2.
    /// </summary>
    public float hu1, hu2;
    float ht1, ht2;
    /// <summary>
    /// die is cleared whenever a hurt window ends. chet is set once HealthPla.Mau reaches 0 or
    /// below and is never cleared here.
    /// </summary>
    public bool die, chet;
    public float Mau, mauMax;
    public float demm;
    /// <summary>
    /// stat and attt are the two ends of the reach linecast tested against mas.
    /// </summary>
    public Transform stat, attt;
    public bool sightAtt;
    public LayerMask mas;
}
