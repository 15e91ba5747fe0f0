/*
 * Runs a fighter steered by outside calls: Left, Right and Thooi set direction flags that Update
 * turns into velocity, while JuMp, ATTACKK and Skill1 to Skill3 start actions. Update advances
 * cooldowns, times out the attack, skill and hurt states, and copies flags to the Animator through
 * Aniim. Input movement is held while hurt or die is set, or while dinh marks an airborne wall
 * contact. Hit reactions by trigger tag and the skill coroutines follow the same rules as
 * KakashiP, with the object tagged ene as the target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Kakashii : MonoBehaviour
{
    Rigidbody2D mybody;
    Animator myanim;
    public GameObject plaa;
    public float speed;
    public float jumpHigh;
    bool R;
    bool L;
    public bool ground;
    public bool doubleJump;
    public Transform ce;
    public LayerMask las;
    public bool att;

    /// <summary>
    /// attTimer counts up while att is true, and att clears once it passes MaxAttTimer.
    /// </summary>
    public float attTimer;
    public float MaxAttTimer;
    public GameObject mat, sett, Kamu;
    public bool sk1;
    public bool sk2;
    public bool sk3;
    public float demSkil1,demSkil2,demSkil3;
    /// <summary>
    /// Seconds since each skill last fired; nothing here compares them to max1, max2 and max3,
    /// which serve callers that check readiness.
    /// </summary>
    public float t1,t2 ,t3;
    public float max1,max2,max3;
    public bool hurt;
    public bool hurt1 , hurt2;
    public float hu1 ,hu2;
    float ht1, ht2;

    public bool die,chet;
    public float Mau,mauMax;
    /// <summary>
    /// True while touching a collider tagged wall in the air; it blocks the L and R velocity writes
    /// in Update.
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
        plaa = GameObject.FindGameObjectWithTag("ene");
    }

    void Update()
    {
        plaa = GameObject.FindGameObjectWithTag("ene");
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        // Only a value below zero sets chet here; exactly zero does not.
        if (HealthPla.Mau < 0)
        {
            chet = true;
        }
        // Aniim runs before this frame's state changes, so the Animator sees last frame's flags.
        Aniim();
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);
        // If both L and R are true, R is written last and wins: Left then Right without Thooi
        // moves right and faces right.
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
        if (ground == true)
        {
            doubleJump = false;
        }
        // ATTACKK does not reset attTimer, so repeated presses in one window do not extend it;
        // with MaxAttTimer at 0.4, presses at 0 and 0.3 s both end just after 0.4 s.
        if(att == true)
        {
            attTimer += Time.deltaTime;
            if(attTimer > MaxAttTimer)
            {
                attTimer = 0;
                att = false;
            }
        }
        if(sk1 == true)
        {
            demSkil1 += Time.deltaTime;
            if(demSkil1 > 2.5f)
            {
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
            demSkil2 += Time.deltaTime;
            if (demSkil2 > 1.3f)
            {
                demSkil2 = 0;
                sk2 = false;
            }

        }
        else
        {
            demSkil2 = 0;
        }
        // During sk3, att is forced true every frame, so the attack timer cannot end it early.
        if (sk3 == true)
        {
            att = true;
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 1.7f)
            {
                att = false;
                mat.SetActive(false);
                demSkil3 = 0;
                sk3 = false;
            }

        }
        else
        {
            demSkil3 = 0;
        }
        // TruMau is called on every frame of the hurt1 window, so the number of calls follows
        // frame rate.
        if(hurt1 == true)
        {
            HealthPla.TruMau();
            ht1 += Time.deltaTime;
            if(ht1 > hu1)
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
        myanim.SetBool("hurt",hurt);
        myanim.SetBool("die",die);
        myanim.SetBool("chet", chet);
        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
    }

   /// <summary>
   /// Sets the facing scale at once and raises L; L stays raised until Thooi, which also stops
   /// horizontal motion.
   /// </summary>
   public void Left()
    {
        transform.localScale = new Vector3(-3.6f, 3.7f, 1);
        L = true;
    }
    public void Right()
    {

        transform.localScale = new Vector3(3.6f, 3.7f, 1);
        R = true;
    }

    public void Thooi()
    {
        R = false;
        L = false;
        mybody.velocity = new Vector2(0, mybody.velocity.y);
    }

    /// <summary>
    /// Allows one jump from the ground and one more in the air; Update clears doubleJump once
    /// ground is true again.
    /// </summary>
    public void JuMp()
    {
        
        if (ground == true)
        {
            
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
        }
        if (ground == false && doubleJump ==false)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
            doubleJump = true;
        }

    }

    /// <summary>
    /// Sets att and nudges forward at a quarter of speed in the facing direction; the attack timer
    /// in Update ends it.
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
    /// Starts the 2.5 s skill only when grounded, not hurt and with neither other skill active,
    /// then plays ce's AudioSource and schedules the dash.
    /// </summary>
    public void Skill1()
    {
        if(ground == true && hurt ==false && sk2 ==false && sk3 == false)
        {
            t1 = 0;
            ce.GetComponent<AudioSource>().Play();
            sk1 = true;
            StartCoroutine(SKK1());
     
        }
    }
    IEnumerator SKK1()
    {
        yield return new WaitForSeconds(0.3f);
        if (transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(speed, mybody.velocity.y);
        }
        else
        {
            mybody.velocity = new Vector2(-speed, mybody.velocity.y);
        }
    }
    public void Skill2()
    {
        if (ground == true && hurt == false && sk3 == false && sk1==false)
        {
            t2 = 0;
            sk2 = true;
        }
    }

    /// <summary>
    /// The check does not test sk3, which SKK3 raises 0.6 s after this call.
    /// </summary>
    public void Skill3()
    {
        if (ground == true && sk2== false && sk1 == false && hurt == false && die ==false)
        {
            t3 = 0;
            mybody.velocity = new Vector2(0, mybody.velocity.y);
            StartCoroutine(SKK3());
        }
    }

    /// <summary>
    /// Shows mat, marks the target with Kamu, teleports over it after 0.5 s, raises sk3 0.1 s
    /// later, then drops sett four times at 0.1 s steps.
    /// </summary>
    IEnumerator SKK3()
    {
        mat.SetActive(true);
        Instantiate(Kamu,plaa.transform.position,Quaternion.identity);
        yield return new WaitForSeconds(0.5f);

        mybody.velocity = new Vector2(0, mybody.velocity.y);
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(plaa.transform.position.x, 1, transform.position.z), 1000f);
        yield return new WaitForSeconds(0.1f);
        sk3 = true;
        yield return new WaitForSeconds(0.1f);
        Instantiate(sett, new Vector3(plaa.transform.position.x, sett.transform.position.y, 
            sett.transform.position.z), Quaternion.identity);
        yield return new WaitForSeconds(0.1f);
        Instantiate(sett, new Vector3(plaa.transform.position.x, sett.transform.position.y, 
            sett.transform.position.z), Quaternion.identity);
        yield return new WaitForSeconds(0.1f);
        Instantiate(sett, new Vector3(plaa.transform.position.x, sett.transform.position.y, 
            sett.transform.position.z), Quaternion.identity);
        yield return new WaitForSeconds(0.1f);
        Instantiate(sett, new Vector3(plaa.transform.position.x, sett.transform.position.y, 
            sett.transform.position.z), Quaternion.identity);
    }

    /// <summary>
    /// Tag reactions mirror KakashiP: cau and danh roll a 1 in 8 launch, giu only hurts, box sets
    /// die in place, and bay and kik always launch.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "danh")
        {
            GetComponent<AudioSource>().Play();
            hurt = true;
            hurt1 = true;
            // Integer range 1 to 8, so k == 1 happens one time in eight.
            int k = Random.Range(1, 9);
            if(k == 1)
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
    /// Repeats each physics step during an overlap, so these tags keep re-raising the hurt flags,
    /// and cau rerolls its launch every step.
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
            // len holds vertical velocity at a quarter of jumpHigh for as long as the overlap
            // lasts.
            mybody.velocity = new Vector2(0, jumpHigh/4);
            die = true;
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
    }

    /// <summary>
    /// Runs once per touching collider, so a non-wall contact in the same step can clear dinh, and
    /// touching a wall while grounded clears it too.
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
    /// Leaving any wall releases dinh.
    /// </summary>
    private void OnCollisionExit2D(Collision2D col)
    {
        if (col.gameObject.tag == "wall")
        {
            dinh = false;
        }
    }
}
