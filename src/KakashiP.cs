/*
 * Runs a computer-controlled fighter that chases and fights the object tagged ene, which it looks
 * up again every frame. Update advances cooldown and skill timers, rolls a random action through
 * Movve, probes for melee range with a linecast, and ends hurt states while calling HealthPla on
 * each frame of damage. Skills raise flags that Update clears after fixed durations, and
 * coroutines carry out the timed parts such as the dash and the teleport combo. Trigger callbacks
 * raise hurt flags and apply knockback by tag, and Aniim copies the flags into Animator
 * parameters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KakashiP : MonoBehaviour
{
    Rigidbody2D mybody;
    Animator myanim;
    public GameObject plaa;
    /// <summary>
    /// Base horizontal speed, used for walking, the skill 1 dash and full knockback; attacks move
    /// at a quarter of it and light knockback at half.
    /// </summary>
    public float speed;
    public float jumpHigh;
    bool R;
    bool L;
    public bool ground;
    /// <summary>
    /// Set by a jump and cleared in Update whenever ground is true, which allows one extra jump
    /// while airborne.
    /// </summary>
    public bool doubleJump;
    public Transform ce;
    public LayerMask las;
    public bool att;

    public float attTimer;
    public float MaxAttTimer;
    public GameObject mat, sett, Kamu;
    public bool sk1;
    public bool sk2;
    public bool sk3;
    /// <summary>
    /// Seconds each skill has been active; Update clears sk1, sk2 and sk3 once these pass 2.5, 1.3
    /// and 1.7 seconds.
    /// </summary>
    public float demSkil1, demSkil2, demSkil3;
    /// <summary>
    /// Seconds since each skill last fired; Movve only picks a skill once its t value has reached
    /// the matching max value.
    /// </summary>
    public float t1, t2, t3;
    public float max1, max2, max3;
    public bool hurt;
    public bool hurt1, hurt2;
    /// <summary>
    /// Lengths of the hurt1 and hurt2 states in seconds, counted up by ht1 and ht2.
    /// </summary>
    public float hu1, hu2;
    float ht1, ht2;

    /// <summary>
    /// die is raised by the harder hits and cleared when a hurt timer runs out; chet is set once
    /// HealthPla.Mau is zero or below, and this class never clears it.
    /// </summary>
    public bool die, chet;
    public float Mau, mauMax;
    /// <summary>
    /// Start delay counter; Movve is held back until it exceeds 3.
    /// </summary>
    public float demm;

    public Transform stat;
    public Transform attt;
    /// <summary>
    /// True in a frame only when the linecast from stat to attt hits a collider on mas.
    /// </summary>
    public bool sightAtt;
    public LayerMask mas;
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

    void Update()
    {
        // Looked up again every frame, so a replaced object carrying the ene tag becomes the new
        // target.
        plaa = GameObject.FindGameObjectWithTag("ene");
        // demm stops growing at or just past 3, so at 60 fps, about 0.0167 s per frame, random
        // actions begin after roughly 180 frames.
        if (demm < 3)
        {
            demm += Time.deltaTime;
        }
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        // Aniim runs before this frame's state changes, so the Animator receives last frame's
        // flags and ground value.
        Aniim();
        if(HealthPla.Mau <= 0)
        {
            chet = true;
        }
        // Random actions stop while hurt, die or chet is set, during the start delay, and during
        // skills 2 and 3; skill 1 still lets Movve run.
        if (hurt == false && demm > 3 && chet == false && die == false && sk3 == false && sk2 == false)
        {
            Movve();
        }
        // Ground means any collider on las within 0.1 units of ce; Movve above still used the
        // previous frame's value.
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);
        // A new facing coroutine starts every frame, and each one applies its scale 0.5 s later,
        // so the fighter turns toward where the target was half a second earlier.
        if (transform.position.x> plaa.transform.position.x)
        {
            StartCoroutine(XOOay1());
        }
        else
        {
            StartCoroutine(XOOay2());
        }
            if (ground == true)
        {
            doubleJump = false;
        }
        // Outside this condition sightAtt stays cleared, so Attackk does not run while dead, hurt
        // or in a skill.
        sightAtt = false;
        if(hurt ==false && chet ==false && sk1 ==false && sk2 ==false && sk3 == false)
        {
            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
        }
        // Attackk repeats every frame the linecast hits, keeping att true and creeping forward at
        // speed / 4.
        if(sightAtt == true)
        {
            Attackk();
        }
        else
        {
            att = false;
        }
        // The counter is zeroed whenever sk1 is false, so each use of skill 1 is timed from zero.
        if (sk1 == true)
        {
            
            demSkil1 += Time.deltaTime;
            if (demSkil1 > 2.5f)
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
        // SKK3 raises sk3 0.6 s after Skill3; while sk3 holds, att is forced true, and 1.7 s later
        // mat is hidden, so mat stays visible about 2.3 s in all.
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
        // TruMau is called once per frame for the whole hurt1 window, so the call count follows
        // frame rate: for example, an hu1 of 0.5 at 60 fps gives about 30 calls.
        if (hurt1 == true)
        {
            HealthPla.TruMau();
            ht1 += Time.deltaTime;
            if (ht1 > hu1)
            {
                // Ending either hurt window clears die and hurt, even if the other window is still
                // counting.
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
    /// XOOay1 and XOOay2 set the x scale to -3.6 or 3.6 after 0.5 s; many can be pending at once,
    /// and the sign of x sets the direction of every move that reads localScale.
    /// </summary>
    IEnumerator XOOay1()
    {
        
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(-3.6f, 3.7f, 1);
    }
    IEnumerator XOOay2()
    {
        
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(3.6f, 3.7f, 1);
    }
    /// <summary>
    /// These parameter names must match the Animator controller; speed gets the absolute horizontal
    /// velocity, so walking either way gives the same value.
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
    /// One roll per frame picks at most one action; values outside the listed cases leave velocity
    /// as it was, so a previous walk carries on.
    /// </summary>
    void Movve()
    {
        // Integer Random.Range excludes the max, so k is 1..149. 1-10 walks, 11-14 stops if
        // grounded, 80 jumps, and 20/30/40 try a skill. Rolled per frame, so action rates follow
        // frame rate.
        int k = Random.Range(1, 150);
        if (hurt == false)
        {
            if (k >= 1 && k <= 10)
            {
                // Walks in the facing direction given by the sign of localScale.x.
                if (transform.localScale.x > 0)
                {
                    mybody.velocity = new Vector2(speed, mybody.velocity.y);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, mybody.velocity.y);
                }
            }
            if (k > 10 && k < 15 && ground == true)
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
            }
            if (k == 80)
            {
                Jumpp();
            }
            // A skill needs both its number and a finished cooldown: for example, with max1 at 5,
            // skill 1 cannot be picked for 5 s after t1 is reset, and Skill1 may still refuse when
            // not grounded.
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
   /// When doubleJump is false, the jump applies whether grounded or not and marks doubleJump;
   /// after that, only a grounded call can jump until Update clears the flag.
   /// </summary>
   public void Jumpp()
    {

        if (ground == true)
        {
            
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
        }
        if (doubleJump == false)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
            doubleJump = true;
        }

    }
  /// <summary>
  /// Sets att and nudges forward at a quarter of speed in the facing direction; Update clears att
  /// on frames when the linecast misses.
  /// </summary>
  public  void Attackk()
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
 /// Starts the 2.5 s skill only when grounded, not hurt and with neither other skill active; it
 /// resets the cooldown and plays ce's AudioSource.
 /// </summary>
 public   void Skill1()
    {
        if (ground == true && hurt == false && sk2 == false && sk3 == false)
        {
            t1 = 0;
            ce.GetComponent<AudioSource>().Play();
            sk1 = true;
            StartCoroutine(SKK1());

        }
    }
    /// <summary>
    /// Waits 0.3 s, then writes one full-speed velocity in the facing direction and leaves the rest
    /// to physics.
    /// </summary>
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
        if (ground == true && hurt == false && sk3 == false && sk1 == false)
        {
            t2 = 0;
            sk2 = true;
        }
    }

    /// <summary>
    /// sk3 is raised later by SKK3 rather than here, and this check does not test sk3.
    /// </summary>
    public void Skill3()
    {
        if (ground == true && sk2 == false && sk1 == false && hurt == false && die == false)
        {
            t3 = 0;
            mybody.velocity = new Vector2(0, mybody.velocity.y);
            StartCoroutine(SKK3());
        }
    }

    /// <summary>
    /// Shows mat, spawns Kamu on the target, waits 0.5 s, jumps to the target's x at height 1,
    /// waits 0.1 s, raises sk3, then spawns sett four times at 0.1 s intervals.
    /// </summary>
    IEnumerator SKK3()
    {
        mat.SetActive(true);
        Instantiate(Kamu, plaa.transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.5f);

        mybody.velocity = new Vector2(0, mybody.velocity.y);
        // MoveTowards with a step of 1000 lands exactly on the destination whenever it is within
        // 1000 units, so this acts as a teleport.
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(plaa.transform.position.x, 1, transform.position.z), 1000f);
        yield return new WaitForSeconds(0.1f);
        sk3 = true;
        yield return new WaitForSeconds(0.1f);
        // Each sett copy takes the target's current x but the prefab's own y and z.
        Instantiate(sett, new Vector3(plaa.transform.position.x, sett.transform.position.y, sett.transform.position.z), Quaternion.identity);
        yield return new WaitForSeconds(0.1f);
        Instantiate(sett, new Vector3(plaa.transform.position.x, sett.transform.position.y, sett.transform.position.z), Quaternion.identity);
        yield return new WaitForSeconds(0.1f);
        Instantiate(sett, new Vector3(plaa.transform.position.x, sett.transform.position.y, sett.transform.position.z), Quaternion.identity);
        yield return new WaitForSeconds(0.1f);
        Instantiate(sett, new Vector3(plaa.transform.position.x, sett.transform.position.y, sett.transform.position.z), Quaternion.identity);
    }

    /// <summary>
    /// Reacts to contact by tag: each case sets hurt plus hurt1 or hurt2, which in turn pick the
    /// HealthPla call and the duration used in Update.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "danh")
        {
            GetComponent<AudioSource>().Play();
            hurt = true;
            hurt1 = true;
            // Integer Random.Range(1, 9) yields 1 to 8, so there is a 1 in 8 chance of die with a
            // full launch away from the hit; otherwise a half-speed horizontal push with vertical
            // speed zeroed.
            int k = Random.Range(1, 9);
            if(k == 1)
            {
                die = true;
                // Pushes away from the collider: rightward when this fighter stands to its right.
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
        // giu starts the hurt1 window without die or knockback.
        if (col.tag == "giu")
        {
            hurt = true;
            hurt1 = true;

        }
        // box sets die and the hurt2 window without touching velocity.
        if (col.tag == "box")
        {
            hurt = true;
            hurt2 = true;
            die = true;
        }
        // bay and kik always set die and launch away at full speed with jumpHigh upward.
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
    /// Stay events repeat every physics step during an overlap, so these tags raise the hurt flags
    /// again right after a timer clears them, and cau rolls its 1 in 8 launch again each step.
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
            // len resets vertical velocity to a quarter of jumpHigh every step, lifting the
            // fighter for as long as it overlaps.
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
}
