/*
 * Runs a fighter that rolls one random action per frame and turns to face the object tagged "pla".
 * It attacks whenever a linecast from stat to attt hits the mas layers, and it is stunned or
 * knocked down by trigger colliders, depending on their tag. Update is the hub: it ticks the
 * warm-up and cooldown clocks and pushes the previous frame's flags to the Animator. It then runs
 * Movve, refreshes ground and counts down any running skill and hurt state. Skill1–3 start a timed
 * state that Update ends by restoring speed 10 and jumpHigh 12. Health is read from and changed
 * through the static HealthEne.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class KisamE : MonoBehaviour
{

    private Rigidbody2D mybody;
    private Animator myanim;
    public GameObject plaa;
    public float speed;

    public float jumpHigh;
    private bool R;
    private bool L;

    /// <summary>
    /// Update refreshes ground from a 0.1-radius circle at ce against las, and clears doubleJump
    /// whenever ground is true.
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
    /// sk1–sk3 mark a running skill and demSkil1–3 count its seconds. t1–t3 count seconds since
    /// each skill last started and are compared with max1–max3 as cooldowns.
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
    /// hurt is the shared stun flag. hurt1 and hurt2 each run their own timer (ht1 up to hu1, ht2
    /// up to hu2), and whichever ends first clears hurt and die.
    /// </summary>
    public bool hurt;
    public bool hurt1;
    public bool hurt2;
    public float hu1;
    public float hu2;
    private float ht1;
    private float ht2;

    /// <summary>
    /// die is a knockdown that a hurt timer clears. chet latches once HealthEne.Mau is at or below
    /// 0, and nothing here clears it.
    /// </summary>
    public bool die;
    public bool chet;

    public float Mau;
    public float mauMax;
    /// <summary>
    /// demm counts up from 0 and stops growing once it reaches 3. Movve needs it above 3, which
    /// gives roughly 3 s of idling after spawn.
    /// </summary>
    public float demm;

    public Transform stat;
    public Transform attt;
    public bool sightAtt;
    public LayerMask mas;

    void Start()
    {
        demm = 0;
        // The opponent is looked up only here, yet Update reads plaa every frame, so an object
        // tagged "pla" must exist at Start.
        plaa = GameObject.FindGameObjectWithTag("pla");
        Mau = mauMax;
        t1 = 0;
        t2 = 0;
        t3 = 0;
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
        
    }

    void Update ()
    {
        if (demm < 3)
        {
            demm = demm + Time.deltaTime;
        }
        t1 = t1 + Time.deltaTime;
        t2 = t2 + Time.deltaTime;
        t3 = t3 + Time.deltaTime;
        // Aniim runs before this frame's changes, so the Animator sees the flags as they stood at
        // the end of the last frame.
        Aniim();

        if (HealthEne.Mau <= 0)
        {
            chet = true;
        }

        // Random actions wait for the warm-up and pause while stunned, knocked down, dead or in
        // skill 2. Skills 1 and 3 still let them run.
        if (!hurt && demm > 3 && !chet && !die && !sk2)
        {
            Movve();
        }

        // Movve above used last frame's ground, and that older value is what Jumpp and the skill
        // checks saw.
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);

        // A new delayed flip starts every frame, so facing follows the opponent about 0.5 s late.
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

        // Cast only while alive and outside hurt and skills; otherwise sightAtt stays cleared and
        // Attackk does not run.
        sightAtt = false;
        if(!hurt && !chet && !sk1 && !sk2 && !sk3)
        {
            Debug.DrawLine(stat.transform.position,attt.transform.position, Color.red);
            // The hit result converts to bool, so sightAtt is true when anything on mas lies
            // between stat and attt.
            sightAtt = Physics2D.Linecast(stat.transform.position,attt.transform.position, mas);
        }
        if(sightAtt)
        {
            Attackk();
        }
        else
        {
            att = false;
        }


        if (sk1)
        {
            // On release, speed and jump are set to the fixed 10 and 12, not to whatever they were
            // before the skill.
            speed = 0;
            jumpHigh = 0;
            demSkil1 = demSkil1 + Time.deltaTime;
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
            // Skill 2 freezes the fighter for just over 3 s. While sk2 is set, Movve is skipped
            // entirely.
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

        // TruMau is called on every frame hurt1 stays set, not once per hit. For example, hu1 =
        // 0.5 at 60 fps gives about 31 calls.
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

        // A hit that sets both hurt1 and hurt2 clears hurt when the shorter timer ends, while the
        // other timer keeps calling its method.
        if (hurt2)
        {
            HealthEne.TruNhiuMau();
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
    /// XOOay1 turns the fighter left (negative x scale) and XOOay2 turns it right. Both keep the
    /// 3.6 size.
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
        myanim.SetBool("skil1",sk1);
        myanim.SetBool("skil2", sk2);
        myanim.SetBool("skil3", sk3);
        myanim.SetBool("hurt", hurt);
        myanim.SetBool("die", die);
        myanim.SetBool("chet", chet);
        // Only the magnitude of horizontal speed is sent, so walking either way drives the same
        // parameter.
        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
    }

    private void Movve()
    {
        // Integer Random.Range excludes the max, so k is 1 to 149: 1–10 walk forward, 11–14 stop
        // if grounded, 80 jump, 20/30/40 try a cooled-down skill.
        int k = Random.Range(1, 150);

        if (!hurt)
        {
            if (k >= 1 && k <= 10)
            {
                if (transform.localScale.x > 0)
                {
                    // The walk direction follows the sign of the x scale: at speed 10, vx becomes
                    // 10 or -10 and vy is kept.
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
            // Each skill needs its own exact roll (1 in 149) plus a finished cooldown, and the
            // skill method then adds its ground and exclusivity checks.
            if (k == 20 && t1>=max1)
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
                Skill1();
            }
            if(k==30 && t2>=max2)
            {
                Skill2();
            }
            if(k==40 && t3>=max3)
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
                Skill3();
            }
        }
    }

    /// <summary>
    /// Both branches can run in one call. In the air, a jump happens only while doubleJump is still
    /// false, and that jump uses it up.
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
    /// This is called on every frame the linecast hits, so the fighter keeps edging forward at a
    /// quarter of speed, for example 2.5 at speed 10.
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
        // t1 restarts only when the skill actually starts, so a refused attempt leaves the
        // cooldown ready.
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
        // The & gives the same result as && on two bools. No projectile appears if the fighter was
        // hurt or knocked down during the 0.4 s wind-up.
        if (!hurt & !die)
        {
            GameObject BanC = Instantiate(skil1, new Vector3(ban.transform.position.x, ban.transform.position.y, skil1.transform.position.z), Quaternion.identity);
            if (transform.localScale.x > 0)
            {
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(20f, 0);
            }
            else
            {
                // Facing left mirrors the spawned object's x scale and sends it at -20 instead of
                // 20.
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
        // The object spawns at this fighter's x but at the prefab's own y and z.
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
        // skil3 appears at once at the prefab's stored position. After 0.4 s the fighter is driven
        // at 30 with its vertical speed zeroed.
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
            // Random.Range(1, 9) yields 1 to 8, so one hit in eight knocks the fighter down and
            // launches it away from the collider. The rest push it at half the current speed: 5 at
            // speed 10, 0 in skills 1–2, 20 in skill 3.
            int k = Random.Range(1, 9);
            if (k == 1)
            {
                die = true;
                if(transform.position.x> col.transform.position.x)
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

        // This uses the same roll as "danh", but plays no sound and runs on the hurt2 timer.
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

        // This only stuns, and the velocity is left as it was.
        if (col.tag == "giu")
        {
            hurt = true;
            hurt1 = true;
        }

        if(col.tag=="box")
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
           
                // Each physics step in contact knocks the fighter down and sets its vertical speed
                // to a quarter of jumpHigh, for example 3 at 12.
                mybody.velocity = new Vector2(0, jumpHigh/4);
            
        }

        // Here "cau" rerolls on every physics step of contact, so a lasting touch makes a
        // knockdown increasingly likely.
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
