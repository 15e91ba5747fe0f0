/*
 * Drives a 2D player character: button methods (Left, Right, Thooi, JuMp, ATTACKK, Skill1 to
 * Skill3) set flags and velocities. Update turns those flags into movement, timed skill windows
 * and hurt periods, and Aniim copies them into Animator parameters each frame. Facing is stored
 * only in the sign of transform.localScale.x, which attacks, projectiles and dashes read back.
 * Trigger and collision callbacks set hurt, hurt1, hurt2, die and dinh, and Update clears them
 * once their timers run out, calling HealthPla damage methods every frame in between.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Itaachi : MonoBehaviour
{
    Rigidbody2D mybody;
    Animator myanim;
    public float speed, jumpHigh;

    /// <summary>
    /// L and R are held-direction flags set by Left and Right and cleared together only by Thooi.
    /// </summary>
    bool R;
    bool L;
    /// <summary>
    /// doubleJump records that the one air jump has been spent; it is reset whenever ground is
    /// true.
    /// </summary>
    public bool ground, doubleJump;
    public Transform ce;
    public LayerMask las;

    public bool att;
    public float attTimer, MaxAttTimer;

    public Transform ban, cc;

    public GameObject skil1, skil2;

    public bool sk1, sk2, sk3;

    public float demSkil1, demSkil2, demSkil3;
    /// <summary>
    /// t1 to t3 are zeroed when their skill starts and grow by deltaTime every frame, so each holds
    /// the seconds since that skill was last used.
    /// </summary>
    public float t1, t2, t3, max1, max2, max3;
    /// <summary>
    /// hurt blocks movement and skills; hurt1 and hurt2 choose which timed damage Update runs, for
    /// hu1 or hu2 seconds.
    /// </summary>
    public bool hurt, hurt1, hurt2;
    public float hu1, hu2;
    float ht1, ht2;
    public bool die, chet;
    public float Mau, mauMax;

    /// <summary>
    /// True while touching a "wall" in the air, which suspends horizontal input in Update.
    /// </summary>
    public bool dinh;
    void Start()
    {
        Mau = mauMax;
        t1 = 0;
        t2 = 0;
        t3 = 0;
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
    }

    void Update()
    {
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        // Reads the static HealthPla.Mau, not this object's Mau; chet is never cleared here, so
        // the animator keeps "chet" once set.
        if (HealthPla.Mau < 0)
        {
            chet = true;
        }

        // Aniim runs before ground is recomputed, so the animator's "ground" value is one frame
        // behind.
        Aniim();
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);

        // If both L and R are set, the R branch runs last and its velocity wins.
        if (hurt == false && dinh == false && die == false)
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

        if (ground)
        {
            doubleJump = false;
        }

        // ATTACKK doesn't reset attTimer, so a second call inside the window doesn't extend it.
        if (att)
        {
            attTimer += Time.deltaTime;
            if (attTimer > MaxAttTimer)
            {
                attTimer = 0;
                att = false;
            }
        }

        // demSkil1 is held at 0 while sk1 is off, so each use gets a full window of just over one
        // second.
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

        // While sk2 is on, speed and jumpHigh are forced to 0 every frame; after 1.5 s they are
        // set to the fixed 10 and 12, not to the values they had before.
        if (sk2)
        {
            speed = 0;
            jumpHigh = 0;
            demSkil2 += Time.deltaTime;
            if (demSkil2 > 1.5f)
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

        // sk3 caps speed at 5 and disables jumping for 10 seconds, then restores the same fixed 10
        // and 12.
        if (sk3)
        {
            speed = 5;
            jumpHigh = 0;
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 10)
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

        // TruMau is called once per frame for hu1 seconds, so the number of calls depends on frame
        // rate. Both hurt blocks clear hurt and die, so whichever finishes first ends them even if
        // the other is still counting.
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
    void Aniim()
    {
        // The "speed" parameter gets the absolute horizontal velocity, so it is the same for
        // either direction.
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
    public void Left()
    {
        // The sign of x scale is the facing that later code reads; Left does not clear R.
        transform.localScale = new Vector3(-3, 3, 1);
        L = true;
    }
    public void Right()
    {
        transform.localScale = new Vector3(3, 3, 1);
        R = true;
    }
    public void Thooi()
    {
        R = false;
        L = false;
        // Stops horizontal motion at once but keeps vertical velocity, so a jump in progress
        // continues.
        mybody.velocity = new Vector2(0, mybody.velocity.y);
    }
    public void JuMp()
    {
        // The two branches are exclusive: grounded takes the first; airborne with doubleJump false
        // takes the second and locks air jumps until ground returns.
        if (ground)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
        }

        if (ground == false && doubleJump == false)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
            doubleJump = true;
        }
    }

    public void ATTACKK()
    {
        att = true;
        // Pushes a quarter of speed in the facing direction, e.g. 10 / 4 = 2.5.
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
        if (ground == true && hurt == false && sk2 == false)
        {
            cc.gameObject.GetComponent<AudioSource>().Play();
            t1 = 0;
            sk1 = true;
            StartCoroutine(SKK1());
        }
    }

    /// <summary>
    /// After 0.3 s the shot fires only if not hurt or die; it spawns at ban's x and y with the
    /// prefab's own z.
    /// </summary>
    IEnumerator SKK1()
    {
        yield return new WaitForSeconds(0.3f);
        if (hurt == false && die == false)
        {

            GameObject BanC = Instantiate(skil1, new Vector3(ban.transform.position.x, ban.transform.position.y, skil1.transform.position.z), Quaternion.identity);

            if (transform.localScale.x > 0)
            {
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(25, 0);
            }
            else
            {
                // Left-facing shots get their x scale flipped as well as a velocity of -25.
                BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-25, 0);
            }
        }
    }

    public void Skill2()
    {
        // Skill2 has no ground check.
        if (hurt == false && sk1 == false && sk3 == false)
        {
            ban.gameObject.GetComponent<AudioSource>().Play();
            t2 = 0;
            sk2 = true;
            StartCoroutine(SKK2());
        }

        // Exclusive with the branch above, which needs sk3 false; during sk3 every call spawns a
        // skil2 at cc's x with the prefab's y and z.
        if (sk3)
        {
            t2 = 0;
            ce.GetComponent<AudioSource>().Play();
            Instantiate(skil2, new Vector3(cc.transform.position.x, skil2.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        }
    }

    IEnumerator SKK2()
    {
        // The dash is set once after 0.4 s, at 30 in the facing direction, and zeroes vertical
        // velocity.
        yield return new WaitForSeconds(0.4f);
        if (transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(30, 0);
        }
        else
        {
            mybody.velocity = new Vector2(-30, 0);
        }
    }

    /// <summary>
    /// Only sets flags; Update applies the slowdown and its 10-second timer.
    /// </summary>
    public void Skill3()
    {
        if (ground == true && hurt == false && sk1 == false && sk2 == false)
        {
            t3 = 0;
            sk3 = true;
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "danh")
        {
            GetComponent<AudioSource>().Play();
            hurt = true;
            hurt1 = true;
            // The int overload of Random.Range excludes the max, so k is 1 to 8. That gives a
            // 1-in-8 chance of the full knockback with die set; otherwise the push is half speed
            // and flat, e.g. 10 / 2 = 5.
            int k = Random.Range(1, 9);
            if (k == 1)
            {
                die = true;

                // Knockback pushes away from the collider: if this object is to its right, x is
                // positive.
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

        // "box" sets die but leaves velocity unchanged.
        if (col.tag == "box")
        {
            hurt = true;
            hurt2 = true;
            die = true;
        }

        // "bay" always gives the full knockback; during sk3 jumpHigh is 0, so the push is
        // horizontal only.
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
    /// Runs every physics step while overlapping, so flags are reasserted. ht1 and ht2 are not
    /// reset by repeat hits, so if a hurt timer expires inside the zone the flags come back on the
    /// next step.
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
            // Zeroes x and lifts by a quarter of jumpHigh, e.g. 12 / 4 = 3.
            mybody.velocity = new Vector2(0, jumpHigh / 4);
        }

        if (col.tag == "cau")
        {
            hurt = true;
            hurt2 = true;
            // The 1-in-8 roll repeats each step of contact, so a long stay in "cau" is likely to
            // trigger the full knockback at some point.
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

    private void OnCollisionStay2D(Collision2D col)
    {
        // Any other collider's stay callback sets dinh false, so with several contacts the last
        // callback each step decides.
        if (col.gameObject.tag == "wall" && ground == false)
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
        // Leaving a wall clears dinh even if the body is still airborne.
        if (col.gameObject.tag == "wall")
        {
            dinh = false;
        }
    }
}
