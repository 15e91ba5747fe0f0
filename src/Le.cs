/*
 * Drives one 2D character from button calls and physics callbacks. Left, Right, Thooi, JuMp,
 * ATTACKK and the Skill methods set flags and velocities. Each frame Update advances the timers,
 * applies held movement, ends skill and hurt windows, and pushes the flags to the Animator through
 * Aniim. Trigger and collision callbacks raise hurt, die and dinh; Update reads these to block
 * movement and to call the static HealthPla drains. Skills 2 and 3 act later through coroutines,
 * and Control10 reads t1 to t3 against max1 to max3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Le : MonoBehaviour
{
    private Rigidbody2D mybody;
    private Animator myanim;


    public float speed;
    public float jumpHigh;
    /// <summary>
    /// Held-direction flags: Left and Right set them, and only Thooi clears them; Update pushes the
    /// body while they are true.
    /// </summary>
    bool R = false;
    bool L = false;
    /// <summary>
    /// Refreshed every frame by the overlap probe in Update; JuMp and all three Skill methods need
    /// it true.
    /// </summary>
    public bool ground;
    public bool doubleJump;
    /// <summary>
    /// ce is the ground probe point and also holds the AudioSource that Skill3 plays.
    /// </summary>
    public Transform ce;
    public LayerMask las;

    /// <summary>
    /// att stays true for MaxAttTimer seconds after ATTACKK, counted by attTimer in Update.
    /// </summary>
    public bool att;
    public float attTimer;
    public float MaxAttTimer;

    public GameObject skil3;


    /// <summary>
    /// sk1 to sk3 mark a running skill; demSkil1 to demSkil3 time each one and drop to 0 whenever
    /// its flag is off.
    /// </summary>
    public bool sk1;
    public bool sk2;
    public bool sk3;
    public float demSkil1;
    public float demSkil2;
    public float demSkil3;

    /// <summary>
    /// Seconds since each skill last started; they grow without bound, because Control10 only needs
    /// them to pass max1 to max3.
    /// </summary>
    public float t1;
    public float t2;
    public float t3;
    public float max1;
    public float max2;
    public float max3;

    /// <summary>
    /// hurt is raised by damaging triggers and cleared when either hurt window ends; while true,
    /// held movement is skipped.
    /// </summary>
    public bool hurt;

    /// <summary>
    /// hurt1 and hurt2 choose which HealthPla drain Update calls; hu1 and hu2 are their lengths in
    /// seconds, timed by ht1 and ht2.
    /// </summary>
    public bool hurt1;
    public bool hurt2;

    public float hu1;
    public float hu2;
    private float ht1;
    private float ht2;
    /// <summary>
    /// die marks a knockdown and blocks movement like hurt; chet is set once HealthPla.Mau drops
    /// below zero, and nothing in this class clears it.
    /// </summary>
    public bool die;
    public bool chet;

    public float Mau;
    public float mauMax;

    /// <summary>
    /// True while a wall tag is touched off the ground; it stops held movement.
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
        // Death is judged from the shared static HealthPla.Mau; exactly zero does not set chet.
        if (HealthPla.Mau < 0)
        {
            chet = true;
        }

        // Runs before the ground probe below, so the Animator receives the ground value from the
        // previous frame.
        Aniim();

        // OverlapCircle returns a collider or null. The implicit bool makes ground true when any
        // collider on the las layers lies within 0.1 units of ce.
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);

        // Only x velocity is replaced, so falls and jumps keep their y. If both L and R are true,
        // the R assignment runs second and wins.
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
        


        // Landing restores the single air jump that JuMp allows.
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



        // Skill 1 freezes the character: speed and jumpHigh stay 0 for just over 0.8 s, so
        // movement, attacks and knockback push at zero. Then they are set to 10 and 12, whatever
        // they held before.
        if (sk1 == true)
        {
            speed = 0;
            jumpHigh = 0;
            demSkil1 += Time.deltaTime;
            if (demSkil1 > 0.8f)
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

        // Same freeze for 0.5 s. The dash that SKK2 sets at 0.2 s uses fixed numbers rather than
        // speed, so it still moves the body.
        if (sk2 == true)
        {
            speed = 0;
            jumpHigh = 0;
            demSkil2 += Time.deltaTime;
            if (demSkil2 > 0.5f)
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

        // Skill 3 does not freeze movement; its 4.3 s window outlasts SKK3's last spawn at 1.1 + 6
        // × 0.5 = 4.1 s.
        if (sk3 == true)
        {
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 4.3f)
            {
                demSkil3 = 0;
                sk3 = false;
            }
        }
        else
        {
            demSkil3 = 0;
        }

        // TruMau is called on every frame of the window, not once, until ht1 exceeds hu1. The end
        // of the window also clears die and hurt, even while a hurt2 window continues.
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
    /// Copies each state flag into the Animator bool of the matching name. The absolute x velocity
    /// goes into speed, so moving left or right gives the same value.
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
    /// Facing is kept in the sign of localScale.x, -3.7 left and 3.7 right; ATTACKK and SKK2 read
    /// that sign. L is set without clearing R.
    /// </summary>
    public void Left()
    {
        transform.localScale = new Vector3(-3.7f, 3.7f, 1f);
        L = true;

    }
    public void Right()
    {
        transform.localScale = new Vector3(3.7f, 3.7f, 1f);
        R = true;
    }

    /// <summary>
    /// Clears both flags and zeroes x velocity at once, instead of waiting for the next Update.
    /// </summary>
    public void Thooi()
    {
        R = false;
        L = false;
        mybody.velocity = new Vector2(0, mybody.velocity.y); //dừng
    }

    /// <summary>
    /// On the ground the jump always fires. In the air it fires once, marked by doubleJump, until
    /// Update sees ground again.
    /// </summary>
    public void JuMp()
    {
        if (ground)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);

        }
        if (!ground)
        {
            if (doubleJump == false )
            {
                mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
                doubleJump = true;
            }
        }

    }

    /// <summary>
    /// Sets att for the Animator and nudges the body a quarter of speed toward the facing side,
    /// e.g. speed 10 gives 2.5.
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
    /// Starts only on the ground, while not hurt and with skill 2 idle. t1 is only reset here,
    /// never read.
    /// </summary>
    public void Skill1()
    {
        if (ground == true && hurt == false && sk2 == false )
        {

            t1 = 0;
            sk1 = true;

        }
    }

    /// <summary>
    /// Needs ground, no hurt and skills 1 and 3 idle.
    /// </summary>
    public void Skill2()
    {
        if (ground == true && hurt == false && sk3 == false && sk1 == false)
        {
            
            t2 = 0;
            sk2 = true;

            StartCoroutine(SKK2());


        }
    }

    /// <summary>
    /// After 0.2 s, sets velocity to 50 toward the facing side and 10 upward, replacing whatever
    /// the body had.
    /// </summary>
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(0.2f);
        if (transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(50, 10);
        }
        else
        {
            mybody.velocity = new Vector2(-50, 10);
        }
    }

    public void Skill3()
    {
        if (ground == true && hurt == false && sk1 == false && sk2 == false)
        {
            ce.gameObject.GetComponent<AudioSource>().Play();

            t3 = 0;
            sk3 = true;

            StartCoroutine(SKK3());
        }
    }

    /// <summary>
    /// After 1.1 s, spawns seven skil3 copies 0.5 s apart. The first appears at the character
    /// moving +100. The rest alternate between 20 units right moving -100 and 20 units left moving
    /// +100, so facing does not matter. Each spawn reads the position at that moment and keeps the
    /// prefab's z, and each copy needs a Rigidbody2D.
    /// </summary>
    IEnumerator SKK3()
    {
        yield return new WaitForSeconds(1.1f);
        GameObject BanC = Instantiate(skil3, new Vector3(transform.position.x, transform.position.y, skil3.transform.position.z), Quaternion.identity);
        BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(100, 0);

        yield return new WaitForSeconds(0.5f);
        GameObject BanC1 = Instantiate(skil3, new Vector3(transform.position.x + 20, transform.position.y, skil3.transform.position.z), Quaternion.identity);
        BanC1.GetComponent<Rigidbody2D>().velocity = new Vector2(-100, 0);

        yield return new WaitForSeconds(0.5f);
        GameObject BanC2 = Instantiate(skil3, new Vector3(transform.position.x - 20, transform.position.y, skil3.transform.position.z), Quaternion.identity);
        BanC2.GetComponent<Rigidbody2D>().velocity = new Vector2(100, 0);

        yield return new WaitForSeconds(0.5f);
        GameObject BanC3 = Instantiate(skil3, new Vector3(transform.position.x + 20, transform.position.y, skil3.transform.position.z), Quaternion.identity);
        BanC3.GetComponent<Rigidbody2D>().velocity = new Vector2(-100, 0);

        yield return new WaitForSeconds(0.5f);
        GameObject BanC4 = Instantiate(skil3, new Vector3(transform.position.x - 20, transform.position.y, skil3.transform.position.z), Quaternion.identity);
        BanC4.GetComponent<Rigidbody2D>().velocity = new Vector2(100, 0);

        yield return new WaitForSeconds(0.5f);
        GameObject BanC5 = Instantiate(skil3, new Vector3(transform.position.x + 20, transform.position.y, skil3.transform.position.z), Quaternion.identity);
        BanC5.GetComponent<Rigidbody2D>().velocity = new Vector2(-100, 0);

        yield return new WaitForSeconds(0.5f);
        GameObject BanC6 = Instantiate(skil3, new Vector3(transform.position.x - 20, transform.position.y, skil3.transform.position.z), Quaternion.identity);
        BanC6.GetComponent<Rigidbody2D>().velocity = new Vector2(100, 0);


    }

    /// <summary>
    /// A collider has one tag, so at most one branch runs. Random.Range(1, 9) on ints gives 1 to 8,
    /// so k == 1 is a 1 in 8 knockdown. It sets die and throws the body away from the hitter at
    /// speed and jumpHigh, e.g. (10, 12); otherwise the body slides away at speed / 2 with y
    /// zeroed.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {

        // Only this tag plays the character's own AudioSource.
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

        // Same roll as above, but it starts the hurt2 drain and plays no sound.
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

        // Hurts without moving the body.
        if (col.tag == "giu")
        {
            hurt = true;
            hurt1 = true;
        }

        // Knocks down in place: die is set, velocity is untouched.
        if (col.tag == "box")
        {
            hurt = true;
            hurt2 = true;
            die = true;
        }
        // bay and kik always knock down and launch; they differ only in which drain they start.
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
    /// Runs every physics step while overlapping, so the flags come back after a window ends and
    /// the drain keeps going.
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


        // While inside, the character is held knocked down, x is zeroed, and it is lifted at
        // jumpHigh / 4, e.g. 12 / 4 = 3.
        if (col.tag == "len")
        {
            hurt = true;
            hurt1 = true;
            die = true;

            mybody.velocity = new Vector2(0, jumpHigh / 4);

        }
        // The 1 in 8 roll repeats every step; the chance of no knockdown over 10 steps is
        // (7/8)^10, about 0.26.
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
    /// Called for each touching collider, and the last call wins. A non-wall contact in the same
    /// step, such as the floor, can set dinh back to false.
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
    /// Clears dinh when wall contact ends, since Stay stops being called for that wall.
    /// </summary>
    private void OnCollisionExit2D(Collision2D col)
    {
        if (col.gameObject.tag == "wall")
        {
            dinh = false;
        }
    }
}
