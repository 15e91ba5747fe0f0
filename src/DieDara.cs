/*
 * Drives a player-controlled 2D fighter. Input methods set flags and velocities, and Update
 * advances the timers that end attacks, skills and hurt states, moves the body while a direction
 * is held, and copies state to the Animator. t1, t2 and t3 count up every frame and reset to 0
 * when their skill fires; Control5 reads them to show skill buttons. Skill3 starts a floating mode
 * that changes what ATTACKK, Skill1 and Skill2 spawn. Trigger and collision callbacks match the
 * other collider's tag to set hurt flags, knockback and dinh, and active hurt timers call
 * HealthPla every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DieDara : MonoBehaviour
{
    private Rigidbody2D mybody;
    private Animator myanim;

    public float speed;
    public float jumpHigh;
    /// <summary>
    /// Left and Right set these, and only Thooi clears them. If both are true, Update assigns the
    /// rightward velocity last, so right wins.
    /// </summary>
    private bool R, L;
    /// <summary>
    /// Update recomputes this from a circle of radius 0.1 at ce, tested against las.
    /// </summary>
    public bool ground;
    public bool doubleJump;
    public Transform ce;
    public LayerMask las;
    /// <summary>
    /// ATTACKK sets this, and Update clears it once attTimer exceeds MaxAttTimer.
    /// </summary>
    public bool att;
    public float attTimer, MaxAttTimer;
    public Transform ban;
    
    public GameObject bo, bombTh,chimB,nhenBomb;

    public bool sk1,sk2,sk3;
    public float demSkil1,demSkil2, demSkil3;

    /// <summary>
    /// Control5 compares each t with its max. Start zeroes the t counters, so buttons start hidden
    /// unless a max is 0 or less.
    /// </summary>
    public float t1,t2,t3,max1,max2,max3;

    /// <summary>
    /// hurt blocks movement and grounded skills. hurt1 and hurt2 each run their own timer (ht1
    /// against hu1, ht2 against hu2), and whichever timer expires first also clears hurt.
    /// </summary>
    public bool hurt,hurt1,hurt2;
    public float hu1, hu2;
    private float ht1, ht2;
    public bool die,chet;

    public float Mau,mauMax;

    /// <summary>
    /// True while touching a "wall"-tagged body in the air; it stops the held-direction velocity in
    /// Update.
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
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        // chet is driven by HealthPla.Mau, read through the type name, not by this object's Mau
        // field.
        if(HealthPla.Mau < 0)
        {
            chet = true;
        }
        // Aniim runs before ground is recomputed, so the Animator receives the previous frame's
        // ground value.
        Aniim();
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);
        // When neither direction flag is set, x velocity is left to physics, knockback and
        // attacks.
        if (!hurt && !dinh && !die)
        {
            if (L)
            {
                mybody.velocity = new Vector2(-speed, mybody.velocity.y);
            }
            if (R)
            {
                mybody.velocity = new Vector2(speed, mybody.velocity.y);
            }
        }
        // Landing restores the air jump that JuMp spends.
        if (ground)
        {
            doubleJump = false;
        }

        if (att)
        {
           
                attTimer += Time.deltaTime;   
               if (attTimer > MaxAttTimer)
                {
                    attTimer = 0;
                    att = false;
                }
            
        }


        // sk1 lasts just over 0.1 s. The else branch zeroes the counter, so a new sk1 always
        // starts from 0.
        if (sk1)
        {
            demSkil1 += Time.deltaTime;
            if (demSkil1 > .1f)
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

        // While sk3 is on, gravity is 0 and y is clamped to at most 0.7 each frame. After more
        // than 6 s, gravity is set to 3 rather than restored to its earlier value.
        if (sk3)
        {
            mybody.gravityScale = 0;
            if(transform.position.y > 0.7f)
            {
                transform.position = new Vector3(transform.position.x, .7f, transform.position.z);

            }
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 6)
            {
                mybody.gravityScale = 3;
                demSkil3 = 0;
                sk3 = false;
            }
        }
        else
        {
            demSkil3 = 0;
        }

        // TruMau is called once per frame for as long as hurt1 lasts, so the call count depends on
        // frame rate. For example, hu1 = 0.5 at 60 fps gives roughly 30 calls.
        if (hurt1)
        {
            HealthPla.TruMau();
            ht1 += Time.deltaTime;
            if (ht1 > hu1)
            {
                // Expiry also clears die, so a knockdown from a trigger ends with its hurt timer.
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
    /// Copies the state flags and the absolute x velocity to Animator parameters; the names must
    /// match the controller's parameters.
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
    /// Facing is the sign of localScale.x (±3). ATTACKK and the skill coroutines read that sign to
    /// choose directions.
    /// </summary>
    public void Left()
    {
        transform.localScale = new Vector3(-3, 3, 1);
        L = true;
    }
    public void Right()
    {
        transform.localScale = new Vector3(3, 3, 1);
        R = true;
    }
    /// <summary>
    /// Clears both held-direction flags and stops horizontal motion immediately.
    /// </summary>
    public void Thooi()
    {
        R = false;
        L = false;
        mybody.velocity = new Vector2(0, mybody.velocity.y);
    }
    /// <summary>
    /// On the ground, only the first branch runs. In the air, the second branch gives one extra
    /// jump and flags it in doubleJump until Update sees ground.
    /// </summary>
    public void JuMp()
    {
        if (ground)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
        }

        if (!ground && !doubleJump)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
            doubleJump = true;
        }
    }
    /// <summary>
    /// Outside sk3, it nudges the body forward at a quarter of speed (speed 8 gives 2). During sk3,
    /// it instead throws a nhenBomb from ban with an x speed of 3 to 4 in the facing direction and
    /// an upward speed of 3.
    /// </summary>
    public void ATTACKK()
    {
        att = true;
        if (!sk3)
        {
            if (transform.localScale.x > 0)
            {
                mybody.velocity = new Vector2(speed / 4, mybody.velocity.y);
            }
            else
            {
                mybody.velocity = new Vector2(-speed / 4, mybody.velocity.y);
            }
        }
        else if(sk3)
        {
            GameObject BanC = Instantiate(nhenBomb, new Vector3(ban.transform.position.x, ban.transform.position.y, nhenBomb.transform.position.z), Quaternion.identity);


            if (transform.localScale.x > 0)
            {
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(3f,4f), 3);

            }
            else
            {
                BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-4f,-3f), 3);

            }
        }
    }
    /// <summary>
    /// Does not compare t1 with max1 itself. Grounded use plays ce's AudioSource and sets sk1;
    /// during sk3 it only resets t1 and spawns the shot, without setting sk1.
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
        if(sk3)
        {
            t1 = 0;
            StartCoroutine(SKK1());
        }
    }
    /// <summary>
    /// After 0.2 s, spawns bo at the character's x but the prefab's own y and z, moving at 7 in the
    /// facing direction. Facing is read at spawn time, not at the press.
    /// </summary>
    IEnumerator SKK1()
    {
        yield return new WaitForSeconds(.2f);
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
    /// Grounded use starts SKK2 and holds sk2 for just over 1 s; during sk3 it drops a bombTh at
    /// the character's position instead.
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
        if(sk3)
        {
            t2 = 0;
            Instantiate(bombTh, transform.position, Quaternion.identity);
        }
    }
    /// <summary>
    /// Fires two chimB shots from ban, 0.2 s apart. Each shot is skipped if hurt or die is set at
    /// that moment.
    /// </summary>
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(.2f);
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

        yield return new WaitForSeconds(.2f);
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

    }



    /// <summary>
    /// Starts the 6 s sk3 mode. Because ground is required, JuMp takes the grounded jump.
    /// </summary>
    public void Skill3()
    {
        if (ground && !hurt && !sk1 && !sk2)
        {
            t3 = 0;
            sk3 = true;
            JuMp();
        }
    }

    /// <summary>
    /// The tag picks the reaction. For "danh" and "cau", Random.Range(1, 9) yields 1 to 8, so k ==
    /// 1 is a 1-in-8 knockdown that launches the body away at (speed, jumpHigh); otherwise the body
    /// is pushed away at half speed with y velocity zeroed. "danh" also plays this object's
    /// AudioSource.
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
                    mybody.velocity = new Vector2(speed/2, 0);
                }
                else
                {
                    mybody.velocity = new Vector2( - speed/2, 0);
                }
            }
        }
        // "giu" and "box" set flags without changing velocity. "bay" and "kik" always knock down
        // and launch the body away from the collider.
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
    /// Runs every physics step while overlapping, so flags are set again as soon as the hurt timers
    /// clear them, and the "cau" roll repeats each step.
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

        // "len" is handled only here; it lifts the body at a quarter of jumpHigh.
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

    /// <summary>
    /// With several contacts in one step, the last callback decides dinh, because any non-wall
    /// contact sets it false.
    /// </summary>
    private void OnCollisionStay2D(Collision2D col)
    {
        if (col.gameObject.tag == "wall" && !ground)
        {
            dinh = true;
        }
        else
        {
            dinh = false;

        }
    }

    private void OnCollisionExit2D(Collision2D col)
    {
        if (col.gameObject.tag == "wall")
        {
            dinh = false;
        }
    }
}
