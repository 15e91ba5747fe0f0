/*
 * Drives a player-controlled 2D fighter. Outside callers set direction, jump, attack and skill
 * requests through the public methods. Update turns the resulting flags into movement, timed skill
 * windows and per-frame health loss through the static HealthPla. Tagged triggers raise hurt
 * flags, and Update clears them after hu1 or hu2 seconds. Facing is kept only as the sign of
 * localScale.x, which the attack, dash and projectile code all read. Aniim copies the flags into
 * the Animator each frame so the animations follow this state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;


public class Gara : MonoBehaviour
{
    private Rigidbody2D mybody;
    private Animator myanim;
    public float speed;
    public float jumpHigh;
    /// <summary>
    /// Held-direction flags. Right and Left set them, and Thooi clears them. While one is set,
    /// Update rewrites the horizontal velocity every frame.
    /// </summary>
    private bool R;
    private bool L;
    /// <summary>
    /// Update recomputes this each frame from an overlap circle of radius 0.1 at ce on the layers
    /// in las, so any outside write is overwritten on the next frame.
    /// </summary>
    public bool ground;
    /// <summary>
    /// True once the single air jump has been used. Update clears it whenever ground is true.
    /// </summary>
    public bool doubleJump;
    public Transform ce;
    public LayerMask las;
    public bool att;
    public float attTimer;
    public float MaxAttTimer;

    public Transform ban;
    public GameObject skil2;
    public GameObject skil3;
    public bool sk1;
    public bool sk2;
    public bool sk3;
    /// <summary>
    /// Seconds each skill flag has been active. Update zeroes each one while its flag is off.
    /// </summary>
    public float demSkil1;
    public float demSkil2;
    public float demSkil3;
    /// <summary>
    /// Seconds since each skill was last started. The matching Skill method resets it to 0.
    /// </summary>
    public float t1;
    public float t2;
    public float t3;
    public float   max1;
    public float max2;
    public float max3;
    /// <summary>
    /// Shared stun flag. It blocks movement input and all three skills, and it is cleared when
    /// either hurt1 or hurt2 finishes.
    /// </summary>
    public bool hurt;
    /// <summary>
    /// Damage phases. While hurt1 holds, HealthPla.TruMau is called once per frame until ht1 passes
    /// hu1. While hurt2 holds, HealthPla.TruNhiuMau is called the same way until ht2 passes hu2.
    /// </summary>
    public bool hurt1;
    public bool hurt2;
    public float hu1;
    public float hu2;
    private float ht1;
    private float ht2;
    /// <summary>
    /// Knockdown flag. It blocks movement and projectile spawns and is cleared when a hurt phase
    /// ends, whereas chet is never cleared here.
    /// </summary>
    public bool die;
    public bool chet;
    public float Mau;
    public float mauMax;
    /// <summary>
    /// Set while touching a wall in the air. Update ignores directional input while it holds.
    /// </summary>
    public bool dinh;

    void Start()
    {
        // Mau is this component's own value. The death check in Update reads the static
        // HealthPla.Mau instead.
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
        // The test is strictly below zero, so a health of exactly 0 does not set chet.
        if(HealthPla.Mau < 0)
        {
            chet = true;
        }
        Aniim();
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);
        // chet is not part of this gate, so only hurt, wall contact or knockdown stop directional
        // movement.
        if(hurt == false && dinh == false && die == false)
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
        if (ground == true)
        {
            doubleJump = false;
        }
        // ATTACKK raises att, and it drops after MaxAttTimer seconds. For example, with
        // MaxAttTimer 0.5 at 60 fps the flag lasts about 31 frames.
        if (att == true)
        {
            attTimer = attTimer + Time.deltaTime;
            if (attTimer > MaxAttTimer)
            {
                attTimer = 0;
                att = false;
            }
        }
        // Skill 1 freezes speed and jumpHigh for just over 2 seconds. It then writes 10 and 12
        // back, replacing whatever values were set in the Inspector.
        if (sk1 == true)
        {
            speed = 0;
            jumpHigh = 0;
            demSkil1 += Time.deltaTime;
            if(demSkil1 > 2)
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
        // Skill 2 only times its 1-second window. Unlike skills 1 and 3, it leaves speed and
        // jumpHigh untouched.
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
        // The damage call repeats every frame of the phase. ht1 is not reset by a new hit, so
        // hitting again during the phase does not extend it.
        if(hurt1 == true)
        {
            HealthPla.TruMau();
            ht1 += Time.deltaTime;
            if(ht1 > hu1)
            {
                // Ending either phase clears the shared hurt and die flags, even if the other
                // phase is still running.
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

    void Aniim()
    {
        // Each name must match a Bool parameter in the Animator controller.
        myanim.SetBool("att", att);
        myanim.SetBool("skil1", sk1);
        myanim.SetBool("skil2", sk2);
        myanim.SetBool("skil3", sk3);
        myanim.SetBool("hurt", hurt);
        myanim.SetBool("die", die);
        myanim.SetBool("chet", chet);
    }
    //left  Right  thoi
    public void Left()
    {
        // The sign of scale x records facing: -3 faces left and 3 faces right. Both Left and Right
        // restore the magnitude 3.
        transform.localScale = new Vector3(-3,3, 1);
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
    //juMp
    public void JuMp()
    {
        // On the ground only this branch runs. For example: jump from the ground, then a mid-air
        // call sets vy to jumpHigh again and marks doubleJump, and further calls do nothing until
        // landing.
        if(ground == true)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
        }
        if(ground == false && doubleJump == false)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
            doubleJump = true;
        }
    }
    //att
    public void ATTACKK()
    {
        att = true;
        // Lunge of a quarter of speed toward the facing side, so speed 10 gives 2.5. While a
        // direction is held, Update overwrites it on the next frame.
        if (transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(speed / 4, mybody.velocity.y);
        }
        else
        {
            mybody.velocity = new Vector2(-speed / 4, mybody.velocity.y);
        }
        
    }
    //skillll
    public void Skill1()
    {
        // Requires ground, no stun and neither other skill active. Its own flag is not checked, so
        // a repeat call restarts t1 and starts another dash coroutine.
        if(ground == true && hurt == false && sk3 == false && sk2 == false)
        {
            ce.gameObject.GetComponent<AudioSource>().Play();
            t1 = 0;
            sk1 = true;
            StartCoroutine(SKK1());
        }
        
    }
    IEnumerator SKK1()
    {
        yield return new WaitForSeconds(0.3f);
        // The dash starts 0.3 s after the skill. It sets x velocity to 40 toward the facing side
        // and zeroes y.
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
        if (ground == true && hurt == false && sk3 == false && sk1 == false)
        {
            ce.gameObject.GetComponent<AudioSource>().Play();
            t2 = 0;
            sk2 = true;
            StartCoroutine(SKK2());
        }
        
    }
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(0.2f);
        // Rechecked after the delay, so a hit taken during the 0.2 s wind-up cancels the
        // projectile.
        if (hurt == false && die == false)
        {
            GameObject BanC;
            // Spawned at ban's x and y but with the prefab's own z, so draw depth comes from the
            // prefab.
            BanC = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity);
            if (transform.localScale.x < 0)
            {
                // Negating the x scale mirrors the spawned object when the character faces left.
                BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
            }
        }
        
    }
    public void Skill3()
    {
        if (ground == true && hurt == false && sk1 == false && sk2 == false)
        {
            // Skill 3 plays the sound on ban rather than on ce.
            ban.gameObject.GetComponent<AudioSource>().Play();
            t3 = 0;
            sk3 = true;
            StartCoroutine(SKK3());
        }

    }
    IEnumerator SKK3()
    {
        yield return new WaitForSeconds(0.2f);
        if (hurt == false && die == false)
        {
            GameObject BanC;
            // Only x follows the character. y and z come from the prefab, so the effect appears at
            // the prefab's height wherever the character stands.
            BanC = Instantiate(skil3, new Vector3(ce.transform.position.x, skil3.transform.position.y, skil3.transform.position.z), Quaternion.identity);
            if (transform.localScale.x < 0)
            {
                BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
            }
        }
        
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        // danh, giu and bay start hurt1, while cau, box and kik start hurt2. Only danh plays this
        // object's sound.
        if(col.tag == "danh")
        {
            GetComponent<AudioSource>().Play();
            hurt = true;
            hurt1 = true;
            // Integer Random.Range excludes its upper bound, so k is 1 to 8 and a knockdown comes
            // with a 1-in-8 chance.
            int k = UnityEngine.Random.Range(1, 9);
            if(k == 1)
            {
                die = true;
                // The launch is away from the hitter: standing to its right pushes +x. With speed
                // 10 and jumpHigh 12 this gives (10, 12) or (-10, 12).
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

                // An ordinary hit pushes back at half speed and zeroes vertical velocity.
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
        // giu hurts without any knockback or knockdown.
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
    /// Runs on each physics step while the overlap lasts, so these tags keep re-raising the flags.
    /// For cau, the 1-in-8 knockdown roll repeats each step.
    /// </summary>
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
            // len holds the body up with a small upward velocity, a quarter of jumpHigh, for as
            // long as the overlap lasts.
            mybody.velocity = new Vector2(0, jumpHigh/4);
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
    
    void OnCollisionStay2D(Collision2D col)
    {
        // Every contact's callback overwrites dinh, so with several contacts the last one
        // processed decides. Because ground must be false, standing on the floor against a wall
        // still allows walking.
        if(col.gameObject.tag == "wall" && ground == false)
        {
            dinh = true;
        }
        else
        {
            dinh = false;
        }
        
    }
    void OnCollisionExit2D(Collision2D col)
    {
        // Leaving the wall clears dinh without waiting for another stay callback.
        if (col.gameObject.tag == "wall")
        {
            dinh = false;
        }

    }
}
