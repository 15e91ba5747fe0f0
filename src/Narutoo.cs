/*
 * Drives a second 2D character with the same input methods, timers, hurt handling and Animator
 * parameters as Le, but with its own facing scale and three skills. Skill1 spawns khoi and dashes
 * after 0.8 s. Skill2 spawns three khoi and clone pairs, and Skill3 spawns two khoi and then fires
 * a shuriken from ban. Update ends the skills after 2 s, 1 s and 1 s; only skill 3 zeroes speed
 * and jumpHigh. Control10 is typed to Le, so it does not call this class.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Narutoo : MonoBehaviour
{
    private Rigidbody2D mybody;
    private Animator myanim;

    /// <summary>
    /// Used only as the holder of the AudioSource that Skill3 plays.
    /// </summary>
    public GameObject gg;

    public float speed;
    public float jumpHigh;
    /// <summary>
    /// Set by Left and Right and cleared only by Thooi; Update pushes the body while they are true.
    /// </summary>
    bool R = false;
    bool L = false;
    public bool ground;
    public bool doubleJump;
    /// <summary>
    /// ce is the ground probe point and also holds the AudioSource that Skill2 plays.
    /// </summary>
    public Transform ce;
    public LayerMask las;

    public bool att;
    public float attTimer;
    public float MaxAttTimer;

    /// <summary>
    /// ban is the shuriken spawn point and holds Skill1's AudioSource; khoi, clone and shuriken are
    /// prefabs the skills instantiate.
    /// </summary>
    public Transform ban;
    public GameObject khoi;
    public GameObject clone;
    public GameObject shuriken;

    /// <summary>
    /// Running-skill flags with their elapsed times; each time drops to 0 whenever its flag is off.
    /// </summary>
    public bool sk1;
    public bool sk2;
    public bool sk3;
    public float demSkil1;
    public float demSkil2;
    public float demSkil3;

    /// <summary>
    /// Seconds since each skill last started; only the Skill methods reset them.
    /// </summary>
    public float t1;
    public float t2;
    public float t3;
    public float max1;
    public float max2;
    public float max3;

    /// <summary>
    /// Raised by damaging triggers and cleared when either hurt window ends; while true, held
    /// movement is skipped.
    /// </summary>
    public bool hurt;

    /// <summary>
    /// Choose which HealthPla drain Update calls; hu1 and hu2 are the window lengths, timed by ht1
    /// and ht2.
    /// </summary>
    public bool hurt1;
    public bool hurt2;

    public float hu1;
    public float hu2;
    private float ht1;
    private float ht2;
    /// <summary>
    /// die blocks movement like hurt. chet follows HealthPla.Mau below zero, is never cleared here,
    /// and stops SKK3 from firing.
    /// </summary>
    public bool die;
    public bool chet;

    public float Mau;
    public float mauMax;

    /// <summary>
    /// True while a wall is touched off the ground; it stops held movement.
    /// </summary>
    public bool dinh;

    // Start is called before the first frame update
    void Start()
    {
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
        // With Time.timeScale at 0, deltaTime is 0 and every timer here pauses.
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        // Reads the shared static HealthPla.Mau; exactly zero does not set chet.
        if (HealthPla.Mau < 0)
        {
            chet = true;
        }

        // Called before the ground probe, so the Animator sees the previous frame's ground.
        Aniim();

        // OverlapCircle gives a collider or null; ground is true when a las-layer collider lies
        // within 0.1 units of ce.
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);

        // Only x is replaced, keeping jumps and falls. If both L and R are set, R is applied last
        // and wins.
        if (hurt == false && dinh == false && die == false)
        {
            if (L == true)
            {
                mybody.velocity = new Vector2(-speed, mybody.velocity.y);
            }

            if (R == true)
            {
                mybody.velocity = new Vector2(speed, mybody.velocity.y);
            }
        }
       


        // Touching ground restores the one air jump JuMp allows.
        if (ground == true)
        {
            doubleJump = false;
        }

       

        if (att == true)
        {
            attTimer += Time.deltaTime;
            if (attTimer > MaxAttTimer)
            {
                attTimer = 0;
                att = false;
            }
        }



        // Skill 1 lasts just over 2 s and leaves speed alone, so the SKK1 dash at 0.8 s moves at
        // full speed.
        if (sk1 == true)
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

        // Skill 2 lasts just over 1 s without freezing; that covers the SKK2 spawns at 0.2, 0.4
        // and 0.6 s.
        if (sk2 == true)
        {
            demSkil2 += Time.deltaTime;
            if (demSkil2 > 1)
            {
                demSkil2 = 0;
                sk2 = false;

            }
        }
        else
        {
            demSkil2 = 0;
        }

        // Skill 3 freezes for just over 1 s with speed and jumpHigh at 0, then sets them to 10 and
        // 12. The shuriken at 0.8 s leaves while still frozen.
        if (sk3 == true)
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

        // TruMau runs every frame until ht1 passes hu1. The end also clears die and hurt, even if
        // a hurt2 window is still open.
        if (hurt1 == true)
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


        // Same for hurt2 with TruNhiuMau and hu2.
        if (hurt2 == true)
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
    /// Mirrors the flags into same-named Animator bools and gives speed the absolute x velocity, so
    /// direction does not change it.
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
    /// Facing lives in the sign of localScale.x, -3 left and 3 right, read by ATTACKK, SKK1 and
    /// SKK3. R is not cleared here.
    /// </summary>
    public void Left()
    {
        transform.localScale = new Vector3(-3f, 3f, 1f);
        L = true;

    }
    public void Right()
    {
        transform.localScale = new Vector3(3f, 3f, 1f);
        R = true;
    }

    /// <summary>
    /// Clears both flags and stops x immediately rather than on the next Update.
    /// </summary>
    public void Thooi()
    {
        R = false;
        L = false;
        mybody.velocity = new Vector2(0, mybody.velocity.y); //dừng
    }

    /// <summary>
    /// Ground jumps always fire. One air jump is allowed and marked by doubleJump until Update
    /// finds ground.
    /// </summary>
    public void JuMp()
    {
        if (ground)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);

        }
        if (!ground)
        {
            if (doubleJump == false)
            {
                mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
                doubleJump = true;
            }
        }

    }

    /// <summary>
    /// Nudges toward the facing side at speed / 4, e.g. 10 gives 2.5; zero while skill 3 has frozen
    /// speed.
    /// </summary>
    public void ATTACKK()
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

    /// <summary>
    /// Needs ground, no hurt and skills 2 and 3 idle. The smoke appears at once, and the dash
    /// follows in SKK1.
    /// </summary>
    public void Skill1()
    {
        if (ground == true && hurt == false && sk3 == false && sk2 == false)
        {
            ban.gameObject.GetComponent<AudioSource>().Play();

            t1 = 0;
            sk1 = true;
            Instantiate(khoi, new Vector3(transform.position.x, transform.position.y, khoi.transform.position.z), Quaternion.identity);
            StartCoroutine(SKK1());
        }
    }

    /// <summary>
    /// After 0.8 s sets velocity to full speed toward the facing side with y 0. Skill3 cannot start
    /// while sk1 is set, so speed has not been zeroed by skill 3 here.
    /// </summary>
    IEnumerator SKK1()
    {
        yield return new WaitForSeconds(0.8f);
        if (transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(speed, 0);
        }
        else
        {
            mybody.velocity = new Vector2(-speed, 0);
        }
    }

    /// <summary>
    /// Needs ground, no hurt and skills 1 and 3 idle; the sound comes from ce's AudioSource.
    /// </summary>
    public void Skill2()
    {
        if (ground == true && hurt == false && sk3 == false && sk1 == false)
        {
            ce.gameObject.GetComponent<AudioSource>().Play();

            t2 = 0;
            sk2 = true;

            StartCoroutine(SKK2());


        }
    }

    /// <summary>
    /// die is checked once, after the first 0.2 s; a knockdown later does not stop the second and
    /// third pairs. Each pair appears at the character's position at that moment, with each
    /// prefab's own z.
    /// </summary>
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(0.2f);
        
        if (die == false)
        {

            Instantiate(khoi, new Vector3(transform.position.x, transform.position.y, khoi.transform.position.z), Quaternion.identity);
            Instantiate(clone, new Vector3(transform.position.x, transform.position.y, clone.transform.position.z), Quaternion.identity);
            yield return new WaitForSeconds(0.2f);

            Instantiate(khoi, new Vector3(transform.position.x, transform.position.y, khoi.transform.position.z), Quaternion.identity);
            Instantiate(clone, new Vector3(transform.position.x, transform.position.y, clone.transform.position.z), Quaternion.identity);
            yield return new WaitForSeconds(0.2f);

            Instantiate(khoi, new Vector3(transform.position.x, transform.position.y, khoi.transform.position.z), Quaternion.identity);
            Instantiate(clone, new Vector3(transform.position.x, transform.position.y, clone.transform.position.z), Quaternion.identity);
        }

    }


    /// <summary>
    /// Needs ground, no hurt and skills 1 and 2 idle; the sound comes from gg's AudioSource.
    /// </summary>
    public void Skill3()
    {
        if (ground == true && hurt == false && sk1 == false && sk2 == false)
        {
            gg.gameObject.GetComponent<AudioSource>().Play();

            t3 = 0;
            sk3 = true;

            StartCoroutine(SKK3());


        }
    }

    /// <summary>
    /// The two khoi spawn on the first step. After 0.8 s, unless chet is set, one shuriken leaves
    /// ban at 20 toward the facing side; it needs a Rigidbody2D.
    /// </summary>
    IEnumerator SKK3()
    {
        Instantiate(khoi, new Vector3(transform.position.x, transform.position.y, khoi.transform.position.z), Quaternion.identity);
        Instantiate(khoi, new Vector3(transform.position.x, transform.position.y, khoi.transform.position.z), Quaternion.identity);
        yield return new WaitForSeconds(0.8f);
        if (chet == false)
        {
            GameObject BanC = Instantiate(shuriken, new Vector3(ban.transform.position.x, ban.transform.position.y, shuriken.transform.position.z), Quaternion.identity);
            if (transform.localScale.x > 0)
            {
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(20, 0);
            }
            else
            {
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, 0);
            }
        }
    }

    /// <summary>
    /// One tag per collider, so one branch at most. Random.Range(1, 9) on ints yields 1 to 8,
    /// making k == 1 a 1 in 8 knockdown: die is set and the body is thrown away from the hitter at
    /// (speed, jumpHigh). Otherwise it slides away at speed / 2 with y zeroed.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {

        // Only this tag plays the character's own AudioSource, and it starts the hurt1 drain.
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
                    mybody.velocity = new Vector2(speed / 2, 0);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed / 2, 0);
                }

            }

        }

        // Same roll, but with the hurt2 drain and no sound.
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

        // Hurts without any push.
        if (col.tag == "giu")
        {
            hurt = true;
            hurt1 = true;
        }

        // Knockdown in place; velocity is not changed.
        if (col.tag == "box")
        {
            hurt = true;
            hurt2 = true;
            die = true;
        }
        // Always a knockdown, launched away from the source; it starts the hurt1 drain, while kik
        // starts hurt2.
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
    /// Called each physics step during overlap, so hurt windows restart after they end and health
    /// keeps draining.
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

        // Holds the character knocked down with x zeroed, lifting at jumpHigh / 4, e.g. 3 when
        // jumpHigh is 12.
        if (col.tag == "len")
        {
            hurt = true;
            hurt1 = true;
            die = true;

            mybody.velocity = new Vector2(0, jumpHigh / 4);

        }
        // The 1 in 8 roll repeats each step, so staying inside makes a knockdown likely: (7/8)^10
        // ≈ 0.26 chance of none in 10 steps.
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

    /// <summary>
    /// Runs once per touching collider and the last call decides; a floor contact in the same step
    /// can reset dinh to false.
    /// </summary>
    private void OnCollisionStay2D(Collision2D col)
    {
        if (col.gameObject.tag == "wall" && ground == false)
        {
            dinh = true;
        }
        else
        {
            dinh = false;
        }
    }

    /// <summary>
    /// Stay is no longer called for a wall once contact ends, so dinh is cleared here.
    /// </summary>
    private void OnCollisionExit2D(Collision2D col)
    {
        if (col.gameObject.tag == "wall")
        {
            dinh = false;
        }
    }

}
