/*
 * This is a directly driven character. Outside calls to Left, Right, Thooi, JuMp, ATTACKK and
 * Skill1 to Skill3 set flags, and Update turns those flags into movement, attack and skill timing.
 * While a skill runs, speed and jumpHigh are held at 0 and then restored to fixed values. Trigger
 * contacts set hurt flags that call HealthPla every frame for hu1 or hu2 seconds. Contact with a
 * "wall" while airborne sets dinh, which stops the horizontal movement applied from the L and R
 * flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Sakuraa : MonoBehaviour
{

    Rigidbody2D mybody;
    Animator myanim;
    /// <summary>
    /// Skill1 and Skill3 play the AudioSource on gg; Skill2 plays the one on ce.
    /// </summary>
    public GameObject gg;
    public float speed;
    public float jumpHigh;
    bool R;
    bool L;

    public bool ground;
    public bool doubleJump;

    public Transform ce;
    public LayerMask las;

    public bool att;
    public float attTimer;
    public float MaxAttTimer;

    public GameObject dap;
    public GameObject bay;
    public bool sk1;
    public bool sk2;
    public bool sk3;
    public float demSkil1;
    public float demSkil2;
    public float demSkil3;
    /// <summary>
    /// Seconds since each skill was last started. They grow every frame and are reset to 0 when the
    /// skill is accepted.
    /// </summary>
    public float t1;
    public float t2;
    public float t3;
    public float max1;
    public float max2;
    public float max3;
    public bool hurt;
    public bool hurt1;
    public bool hurt2;
    public float hu1;
    public float hu2;
    float ht1;
    float ht2;
    public bool die;
    public bool chet;  
    public float Mau;
    public float mauMax;
    /// <summary>
    /// This is true while touching a "wall" in the air. It suspends movement from L and R so the
    /// character does not keep pressing into the wall.
    /// </summary>
    public bool dinh;
    // Use this for initialization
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
        // The test is strictly below zero, so a HealthPla.Mau of exactly 0 does not set chet.
        // Nothing here clears chet afterwards.
        if (HealthPla.Mau < 0)
        {
            chet = true;
        }
        // The Animator receives the flags before this frame's updates below, so it lags them by
        // one frame.
        Aniim();
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);
        if (hurt == false && dinh == false && die == false)
        {
            // R is applied after L, so if both flags are set the character moves at +speed. Left
            // and Right never clear the other flag; only Thooi does.
            if (L)
            {
                mybody.velocity = new Vector2(-speed, mybody.velocity.y);
            }
            if (R)
            {
                mybody.velocity = new Vector2(speed, mybody.velocity.y);
            }
        }
        if (ground == true)
        {
            doubleJump = false;
        }
        // ATTACKK does not reset attTimer, so a repeated attack while att is on does not extend
        // it. att clears MaxAttTimer seconds after it first turned on.
        if (att == true)
        {
            attTimer = attTimer + Time.deltaTime;
            if (attTimer > MaxAttTimer)
            {
                attTimer = 0;
                att = false;
            }
        }

        // Each skill holds speed and jumpHigh at 0 for just over one second, then sets them to 10
        // and 12 whatever the Inspector values were. Meanwhile movement, attack pushes and
        // knockback that use these values are zero; for example, a "bay" hit during a skill leaves
        // the body still.
        if (sk1 == true)
        {
            speed = 0;
            jumpHigh = 0;
            demSkil1 = demSkil1 + Time.deltaTime;
            if (demSkil1 > 1f)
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

        if (sk2 == true)
        {
            speed = 0;
            jumpHigh = 0;
            demSkil2 = demSkil2 + Time.deltaTime;
            if (demSkil2 > 1f)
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
        if (sk3 == true)
        {
            speed = 0;
            jumpHigh = 0;
            demSkil3 = demSkil3 + Time.deltaTime;
            if (demSkil3 > 1f)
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
        // As with hurt2 below, the HealthPla call repeats every frame. Ending either drain clears
        // the shared hurt and die flags, even while the other drain continues.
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
    /// Facing is set by the sign of the x scale, -3 for left and 3 for right. ATTACKK reads it to
    /// choose its push direction.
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
    /// This is the only place L and R are cleared, and it also stops horizontal motion at once.
    /// </summary>
    public void Thooi()
    {
        R = false;
        L = false;
        mybody.velocity = new Vector2(0, mybody.velocity.y);
    }
    /// <summary>
    /// Only one branch can run per call. The ground jump leaves doubleJump unchanged, and one air
    /// jump is allowed until Update re-arms it on landing.
    /// </summary>
    public void JuMp()
    {
        if (ground == true)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
        }
        if (ground == false && doubleJump == false) {

            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
            doubleJump = true;
        }
    }
    /// <summary>
    /// The push is a quarter of speed toward the facing side. During a skill speed is 0, so an
    /// attack then only stops horizontal motion.
    /// </summary>
    public void ATTACKK()
    {
        att=true;
        if(transform.localScale.x>0)
        mybody.velocity=new Vector2(speed/4,mybody.velocity.y);
        else
        mybody.velocity=new Vector2(-speed/4,mybody.velocity.y);
    }



    public void Skill1()
    {
        // The guard needs ground, no hurt and no other active skill. Only an accepted cast resets
        // t1, plays the sound and sets sk1.
        if (ground == true && hurt == false && sk3==false && sk2==false)
        {
            t1 = 0;
            gg.GetComponent<AudioSource>().Play();
            sk1 = true;

        }
    }




    public void Skill2( )
    {
        if (ground == true && hurt == false && sk3 == false && sk1 == false)
        {
            
            ce.gameObject.GetComponent<AudioSource>().Play();
            t2 = 0;
            sk2 = true; 
        
            // dap is spawned 0.4 s later at this object's current x and the prefab's own y and z,
            // and is skipped if die became true in the meantime.
            StartCoroutine(SKK2());
        
            

        }
    }
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(0.4f);
        if (die==false)
        {
            Instantiate(dap, new Vector3(transform.position.x, dap.transform.position.y,dap.transform.position.z), Quaternion.identity);
        }
    }




    public void Skill3()
    {
        if (ground == true && hurt == false && sk1 == false && sk2 == false)
        {
            
            gg.gameObject.GetComponent<AudioSource>().Play();
            t3 = 0;
            sk3 = true;
            // Skill 3 launches the character at a fixed upward speed of 17, so the zero jumpHigh
            // set while sk3 is active does not affect it. 0.2 s later bay is spawned at the
            // character's x and the prefab's y and z.
            StartCoroutine(SKK3());
        
            

        }
    }
       IEnumerator SKK3()
    {
        yield return new WaitForSeconds(0.1f);
        mybody.velocity = new Vector2(0, 17f);
        yield return new WaitForSeconds(0.2f);
        Instantiate(bay, new Vector3(transform.position.x,bay.transform.position.y,bay.transform.position.z), Quaternion.identity);
    }
        /// <summary>
        /// Random.Range(int, int) excludes its upper bound, so k is 1–8 and a knockdown happens
        /// on 1 in 8 hits. Knockback pushes away from the hitter: positive x when this character is
        /// to its right.
        /// </summary>
        void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "danh")
        {
            GetComponent<AudioSource>().Play();
            hurt = true;
            hurt1 = true;
            int k = Random.Range(1, 9);
            {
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
            {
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
        // "giu" and "box" do not move the body. "box" also sets die, which blocks movement until
        // the hurt2 drain ends.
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
        // "bay" and "kik" always knock down and launch the body away from the hitter at speed and
        // jumpHigh, with no random roll.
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
    /// This runs on every physics step while overlapping, so the flags are set again each step and
    /// a drain that times out starts again at once. "cau" also rolls its 1-in-8 knockdown on each
    /// step.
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
            mybody.velocity = new Vector2(0, jumpHigh/4);
        }
        if (col.tag == "cau")
        {
            hurt = true;
            hurt2 = true;
            int k = Random.Range(1, 9);
            {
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
    /// This is called for each touching collider on every physics step, using ground from the last
    /// Update. A non-wall contact, such as the floor, reported in the same step can clear dinh.
    /// </summary>
    void OnCollisionStay2D(Collision2D col)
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
    void OnCollisionExit2D(Collision2D col)
    {
        // Leaving a wall always clears dinh, so movement from L and R resumes even if dinh was set
        // in the air.
        if (col.gameObject.tag == "wall")
        {
            dinh = false;
        }
    }
}
