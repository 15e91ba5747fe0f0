/*
 * Runs a computer-controlled fighter. Each frame it finds the object tagged "ene" and turns toward
 * it after 0.5 s. After a start delay of about 3 s, it picks random moves and skills in Movve. A
 * line cast from stat to attt against mas triggers Attackk while it hits. Skills freeze speed and
 * jumpHigh for their duration and either dash or spawn skil2 or skil3, while hurt, knockdown and
 * HealthPla calls follow the same tag rules as DieDara.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GaraP : MonoBehaviour
{
    private Rigidbody2D mybody;
    private Animator myanim;
    /// <summary>
    /// Re-found by tag every Update. The facing code reads its position, so an object tagged "ene"
    /// must exist.
    /// </summary>
    public GameObject plaa;

    public float speed;
    public float jumpHigh;
    private bool R, L;
    public bool ground;
    public bool doubleJump;
    public Transform ce;
    public LayerMask las;
    public bool att;
    public float attTimer, MaxAttTimer;
    public Transform ban;
    public GameObject skil2, skil3;

    public bool sk1, sk2, sk3;
    public float demSkil1, demSkil2, demSkil3;

    public float t1, t2, t3, max1, max2, max3;

    public bool hurt, hurt1, hurt2;
    public float hu1, hu2;
    private float ht1, ht2;
    public bool die, chet;

    /// <summary>
    /// demm counts the start delay up past 3 and then stops growing.
    /// </summary>
    public float Mau, mauMax, demm;

    /// <summary>
    /// stat and attt are the ends of the attack line cast; mas selects the layers that count as a
    /// hit.
    /// </summary>
    public Transform stat;
    public Transform attt;
    public bool sightAtt;
    public LayerMask mas;

    // Start is called before the first frame update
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

    // Update is called once per frame
    void Update()
    {
        plaa = GameObject.FindGameObjectWithTag("ene");
        // Incrementing only below 3 stops demm from growing without bound; Movve runs only once it
        // exceeds 3.
        if(demm < 3)
        {
            demm += Time.deltaTime;
        }
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        Aniim();
        if(HealthPla.Mau <= 0)
        {
            chet = true;
        }
        // Random moves run only when no skill, hurt, die or chet state is active.
        if (!hurt && demm > 3 && !chet && !die && !sk1 && !sk3 && !sk2)
        {
            Movve();
        }
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);
        // A new coroutine starts every frame, so facing follows the target with a 0.5 s lag, and
        // many coroutines are pending at once.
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
        // sightAtt is only looked for while alive, not hurt and not in a skill. Otherwise it stays
        // cleared.
        sightAtt = false;
        if (!hurt && !chet && !sk1 && !sk2 && !sk3)
        {
            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
        }
        // Attackk runs every frame the line hits, re-applying the quarter-speed push each time.
        if (sightAtt)
        {
            Attackk();
        }
        else
        {
            att = false;
        }
        // Skills zero speed and jumpHigh so Movve, Jumpp and Attackk cannot move the body. On
        // expiry they are set to 10 and 12, not restored to their earlier values. sk1 lasts just
        // over 2 s, and sk2 and sk3 last just over 1 s.
        if (sk1)
        {
            speed = 0;
            jumpHigh = 0;
            demSkil1 += Time.deltaTime;
            if (demSkil1 > 2)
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

        if (sk3)
        {
            speed = 0;
            jumpHigh = 0;
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 1)
            {
                speed =10;
                jumpHigh = 12;
                demSkil3 = 0;
                sk3 = false;
            }
        }
        else
        {
            demSkil3 = 0;
        }

        // Same per-frame HealthPla calls and expiry rules as the player's hurt timers.
        if (hurt1)
        {
            HealthPla.TruMau();
            ht1 += Time.deltaTime;
            if(ht1 > hu1 )
            {
                die = false;
                
                ht1 = 0;
                hurt = false;
                hurt1 = false;
            }
        }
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
    /// Facing changes only outside sk1, so the dash keeps its direction.
    /// </summary>
    IEnumerator XOOay1()
    {
        yield return new WaitForSeconds(.5f);
        if (!sk1)
        {
            transform.localScale = new Vector3(-3, 3, 1);
        }
    }
    IEnumerator XOOay2()
    {
        yield return new WaitForSeconds(.5f);

        if (!sk1)
        {
            transform.localScale = new Vector3(3, 3, 1);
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
    }

    /// <summary>
    /// Random.Range(1, 150) yields 1 to 149 each frame. Values 1 to 10 walk forward, 11 to 14 stop
    /// if grounded, and 80 jumps. Values 20, 30 and 40 try Skill1, Skill2 and Skill3 once t1, t2
    /// and t3 reach max1, max2 and max3; every other value does nothing.
    /// </summary>
    void Movve()
    {
        int k = UnityEngine.Random.Range(1, 150);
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

            if (k == 40 && t3 >= max3)
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
                Skill3();
            }
        }

        
    }
    /// <summary>
    /// The second branch has no ground check, so a grounded call runs both branches and leaves
    /// doubleJump true until Update sees ground again.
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
    /// Pushes forward at a quarter of speed in the direction given by the sign of localScale.x.
    /// </summary>
    public void Attackk()
    {
        att = true;
       if(transform.localScale.x > 0)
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
        if (ground && !hurt && !sk3 && !sk2)
        {
            ce.gameObject.GetComponent<AudioSource>().Play();
            t1 = 0;
            sk1 = true;
            StartCoroutine(SKK1());
        }
    }
    /// <summary>
    /// After 0.3 s, sets x velocity to 40 along the facing direction and zeroes y; this ignores
    /// speed, which is 0 during sk1.
    /// </summary>
    IEnumerator SKK1()
    {
        yield return new WaitForSeconds(.3f);
        if (transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(40, 0);
        }
        else
        {
            mybody.velocity = new Vector2(-40, 0);
        }
    }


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
    /// <summary>
    /// skil2 is spawned at ban with no velocity set; when facing left, its x scale is negated.
    /// </summary>
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(.2f);

        if (!hurt && !die)
        {
            GameObject BanC = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity);
            if (transform.localScale.x < 0)
            {
                BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
            }
        }
    }



    public void Skill3()
    {
        if (ground && !hurt && !sk1 && !sk2)
        {
            ban.gameObject.GetComponent<AudioSource>().Play();
            t3 = 0;
            sk3 = true;
            StartCoroutine(SKK3());

        }
    }
    /// <summary>
    /// skil3 takes ce's x but the prefab's own y and z.
    /// </summary>
    IEnumerator SKK3()
    {
        yield return new WaitForSeconds(.2f);
        if (!hurt && !die)
        {
            GameObject BanC = Instantiate(skil3, new Vector3(ce.transform.position.x, skil3.transform.position.y, skil3.transform.position.z), Quaternion.identity);
            if (transform.localScale.x < 0)
            {
                BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
            }
        }
    }
    /// <summary>
    /// Handles tags the same way as the player, including the 1-in-8 knockdown roll for "danh" and
    /// "cau".
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "danh")
        {
            GetComponent<AudioSource>().Play();
            hurt = true;
            hurt1 = true;
            int k = UnityEngine.Random.Range(1, 9);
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
        if (col.tag == "cau")
        {
            hurt = true;
            hurt2 = true;
            int k = UnityEngine.Random.Range(1, 9);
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
    /// Runs every physics step while overlapping, so hurt flags are set again after their timers
    /// clear them, and "cau" rolls again each step.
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
            int k = UnityEngine.Random.Range(1, 9);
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
