/*
 * Runs a computer-controlled fighter aimed at the object tagged "ene", with its health tracked
 * through HealthPla. Update ticks cooldowns, checks ground under ce, turns toward plaa and attacks
 * while the stat-to-attt linecast touches mas; otherwise Movve rolls a random action. The skill
 * methods set sk1, sk2 or sk3 and launch coroutines spawning khoi, clone or shuriken, and Update
 * ends each skill on a timer. Trigger callbacks turn collider tags into hurt, hurt1, hurt2 and
 * die, which make Update call HealthPla every frame until ht1 or ht2 exceeds hu1 or hu2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class NarutoP : MonoBehaviour
{
    private Rigidbody2D mybody;
    private Animator myanim;
    /// <summary>
    /// This is the facing target. It is looked up by the tag "ene" in Start and again on every
    /// Update, so a replaced target is picked up.
    /// </summary>
    public GameObject plaa;
    /// <summary>
    /// Only its AudioSource is used, and Skill3 plays it.
    /// </summary>
    public GameObject gg;
    public float speed;
    public float jumpHigh;
    private bool R;
    private bool L;
    public bool ground;
    public bool doubleJump;
    /// <summary>
    /// This is the centre of the ground probe, with a radius of 0.1 on las; Skill2 plays its
    /// AudioSource.
    /// </summary>
    public Transform ce;
    public LayerMask las;
    public bool att;
    public float attTimer;
    public float MaxAttTimer;
    /// <summary>
    /// This is where the shuriken appears; Skill1 plays its AudioSource.
    /// </summary>
    public Transform ban;
    public GameObject khoi;
    public GameObject clone;
    public GameObject shuriken;
    /// <summary>
    /// Each flag marks a running skill. Update ends sk1 after just over 2 s and the other two after
    /// just over 1 s.
    /// </summary>
    public bool sk1;
    public bool sk2;
    public bool sk3;
    public float demSkil1;
    public float demSkil2;
    public float demSkil3;
    /// <summary>
    /// Each is the time since its skill fired. Movve can fire a skill only when its clock is at
    /// least max1, max2 or max3.
    /// </summary>
    public float t1;
    public float t2;
    public float t3;
    public float max1;
    public float max2;
    public float max3;
    /// <summary>
    /// While true, this suppresses Movve, every skill and the attack linecast.
    /// </summary>
    public bool hurt;
    /// <summary>
    /// These choose whether Update repeats HealthPla.TruMau or HealthPla.TruNhiuMau. hu1 and hu2
    /// limit how long, and ht1 and ht2 count up to them.
    /// </summary>
    public bool hurt1;
    public bool hurt2;
    public float hu1;
    public float hu2;
    private float ht1;
    private float ht2;
    /// <summary>
    /// This marks a knockback: Movve stops and SKK2 spawns nothing. A finished hurt timer clears
    /// it.
    /// </summary>
    public bool die;
    /// <summary>
    /// This becomes true when HealthPla.Mau is at or below 0; nothing in this class sets it back.
    /// </summary>
    public bool chet;
    public float Mau;
    public float mauMax;
    /// <summary>
    /// Random movement stays off until this clock passes 3 seconds.
    /// </summary>
    public float demm;
    public Transform stat;
    public Transform attt;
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
        // The tag lookup is repeated each frame, so plaa follows whichever object currently
        // carries "ene".
        plaa = GameObject.FindGameObjectWithTag("ene");
        if(demm<3)
        {
            demm+=Time.deltaTime;
        }
        t1+=Time.deltaTime;
        t2+=Time.deltaTime;
        t3+=Time.deltaTime;
        Aniim();
        // HealthPla.Mau is accessed through the type, so it is static and shared by all instances.
        if(HealthPla.Mau<=0)
        {
            chet = true;
        }
        // Of the three skills, only skill 1 lets Movve keep running.
        if(hurt == false && demm>3 && chet == false && die == false && sk3 == false && sk2 == false)
        
        {
            Movve();
        }
        ground = Physics2D.OverlapCircle(ce.transform.position,0.1f,las);
        // Each frame starts another facing coroutine, so turning lags the target by 0.5 s. The
        // sign of the x scale is the forward direction used by Movve, Attackk and SKK1.
        if(transform.position.x > plaa.transform.position.x)
        {
            StartCoroutine(XOOay1());
        }
        else{
            StartCoroutine(XOOay2());
        }
        if(ground == true)
        {
            doubleJump = false;
        }
        // While dead, hurt or using a skill, sightAtt stays cleared.
        sightAtt = false;
        if(hurt == false && chet == false && sk1 == false && sk2 == false && sk3 == false)
        {
            Debug.DrawLine(stat.transform.position,attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position,attt.transform.position,mas);
        }
        // While the line hits, Attackk pushes forward at speed/4 every frame; when it stops
        // hitting, att is cleared.
        if(sightAtt == true)
        {
            Attackk();
        }
        else{
            att = false;
        }
        if(sk1 == true)
        {
            // For example, at 50 frames per second demSkil1 exceeds 2 after 101 frames.
            demSkil1+=Time.deltaTime;
            if(demSkil1>2)
            {
                demSkil1 = 0;
                sk1 = false;
            }
        }
        else
          {
              demSkil1 = 0;
          }
        if(sk2 == true)
        {
            demSkil2+=Time.deltaTime;
            if(demSkil2>1)
            {
                demSkil2 = 0;
                sk2 = false;
            }
        }
        else
          {
              demSkil2=0;
          }
          if(sk3 == true)
        {
            // Speed and jumpHigh stay at 0 during skill 3, which also zeroes any knockback. At the
            // end they become 10 and 12 regardless of Inspector values.
            speed = 0;
            jumpHigh = 0;
            demSkil3+=Time.deltaTime;
            if(demSkil3>1)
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
        if(hurt1 == true)
        {
            // HealthPla.TruMau is called once per frame until ht1 exceeds hu1, for example about
            // 60 calls for hu1 = 1 at 60 fps.
            HealthPla.TruMau();
            ht1 +=Time.deltaTime;
            if(ht1>hu1)
            {
                // When either timer ends, it clears hurt and die, even while the other timer is
                // still counting.
                die = false;
                ht1 = 0;
                hurt = false;
                hurt1 = false;
            }
        }
        if(hurt2 == true)
        {
            // This is the hurt2 path: HealthPla.TruNhiuMau repeats every frame until ht2 exceeds
            // hu2.
            HealthPla.TruNhiuMau();
            ht2 +=Time.deltaTime;
            if(ht2>hu2)
            {
                die = false;
                ht2 = 0;
                hurt = false;
                hurt2 = false;
            }
        }
    }
    /// <summary>
    /// Sets the x scale to -3 after 0.5 s, used while this fighter is to the right of plaa; XOOay2
    /// sets +3 instead.
    /// </summary>
    IEnumerator XOOay1()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(-3,3,1);
    }
    IEnumerator XOOay2()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(3,3,1);
    }
    /// <summary>
    /// The parameter names must exist in the Animator Controller; speed is sent as the absolute x
    /// velocity.
    /// </summary>
    void Aniim()
    {
        myanim.SetBool("ground",ground);
        myanim.SetBool("att",att);
        myanim.SetBool("skil1",sk1);
        myanim.SetBool("skil2",sk2);
        myanim.SetBool("skil3",sk3);
        myanim.SetBool("hurt",hurt);
        myanim.SetBool("die",die);
        myanim.SetBool("chet",chet);
        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
    }
    /// <summary>
    /// k is drawn from 1 to 149. The values 1 to 10 walk forward, 11 to 14 halt on ground, 80
    /// jumps, and 20, 30 and 40 try skills 1, 2 and 3 if their clocks are ready. Each skill
    /// therefore has at most a 1/149 chance per frame.
    /// </summary>
    void Movve()
    {
            int k = Random.Range(1,150);
            if(hurt == false)
            {
                if(k>=1 && k<=10)
                {
                    if(transform.localScale.x > 0)
                    {
                        mybody.velocity = new Vector2(speed , mybody.velocity.y);
                    }
                    else
                    {
                        mybody.velocity = new Vector2(-speed , mybody.velocity.y);
                    }
                }
                if(k>10 && k<15 && ground == true)
                {
                    mybody.velocity = new Vector2(0,mybody.velocity.y);
                }
                if(k == 80)
                {
                    Jumpp();
                }
                // The fighter stops horizontally first, whether or not Skill1 accepts the call.
                if(k == 20 && t1>=max1)
                {
                    mybody.velocity = new Vector2(0,mybody.velocity.y);
                    Skill1();
                }
                if(k == 30 && t2>=max2)
                {
                    Skill2();
                }
                if(k == 40 && t3>=max3)
                {
                    mybody.velocity = new Vector2(0,mybody.velocity.y);
                    Skill3();
                }
            }
    }
    /// <summary>
    /// A jump happens when grounded or when doubleJump is false, and the second branch sets
    /// doubleJump. While grounded, Update resets doubleJump each frame.
    /// </summary>
    public void Jumpp()
    {
        if(ground == true)
        {
            mybody.velocity = new Vector2(mybody.velocity.x , jumpHigh);
        }
        if(doubleJump == false)
        {
            mybody.velocity = new Vector2(mybody.velocity.x , jumpHigh);
            doubleJump = true;
        }
    }
    /// <summary>
    /// Forward speed is a quarter of speed, for example 2.5 for a speed of 10.
    /// </summary>
    public void Attackk()
    {
        att = true;
        if(transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(speed/4 , mybody.velocity.y);
        }
        else
        {
            mybody.velocity = new Vector2(-speed/4 , mybody.velocity.y);
        }
    }
    /// <summary>
    /// Refuses unless grounded, unhurt and free of skills 2 and 3. On success it zeroes t1, spawns
    /// khoi at the current x and y, and starts SKK1.
    /// </summary>
    public void Skill1()
    {
        if(ground == true && hurt == false && sk3 == false && sk2 == false)
        {
            ban.gameObject.GetComponent<AudioSource>().Play();
            t1=0;
            sk1 = true;
            Instantiate(khoi , new Vector3(transform.position.x,transform.position.y,khoi.transform.position.z), Quaternion.identity);
            StartCoroutine(SKK1());
        }
    }
    /// <summary>
    /// Waits 0.8 s, then dashes at full speed in the facing direction with zero vertical velocity.
    /// </summary>
    IEnumerator SKK1()
    {
        yield return new WaitForSeconds(0.8f);
        if(transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(speed, 0);
        }
        else
        {
            mybody.velocity = new Vector2(-speed, 0);
        }
    }
    public void Skill2()
    {
        if(ground == true && hurt == false && sk3 == false && sk1 == false)
        {
            ce.gameObject.GetComponent<AudioSource>().Play();
            t2=0;
            sk2 = true;

            StartCoroutine(SKK2());
        }
    }
    /// <summary>
    /// Three khoi and clone pairs appear 0.2 s apart, starting 0.2 s in; die is checked only once,
    /// before the first pair.
    /// </summary>
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(0.2f);
        if(die == false)
        {
            Instantiate(khoi , new Vector3(transform.position.x,transform.position.y,khoi.transform.position.z), Quaternion.identity);
            Instantiate(clone , new Vector3(transform.position.x,transform.position.y,clone.transform.position.z), Quaternion.identity);
            yield return new WaitForSeconds(0.2f);
            Instantiate(khoi , new Vector3(transform.position.x,transform.position.y,khoi.transform.position.z), Quaternion.identity);
            Instantiate(clone , new Vector3(transform.position.x,transform.position.y,clone.transform.position.z), Quaternion.identity);
            yield return new WaitForSeconds(0.2f);
            Instantiate(khoi , new Vector3(transform.position.x,transform.position.y,khoi.transform.position.z), Quaternion.identity);
            Instantiate(clone , new Vector3(transform.position.x,transform.position.y,clone.transform.position.z), Quaternion.identity);
            
        }
    }
    public void Skill3()
    {
        if(ground == true && hurt == false && sk1 == false && sk2 == false)
        {
            gg.gameObject.GetComponent<AudioSource>().Play();
            t3=0;
            sk3 = true;
            StartCoroutine(SKK3());
        }
    }
    /// <summary>
    /// Two khoi appear immediately. After 0.8 s, if chet is false, a shuriken is fired from ban at
    /// 20 units per second in the facing direction; its prefab must have a Rigidbody2D.
    /// </summary>
    IEnumerator SKK3()
    {
        Instantiate(khoi , new Vector3(transform.position.x,transform.position.y,khoi.transform.position.z), Quaternion.identity);
        Instantiate(khoi , new Vector3(transform.position.x,transform.position.y,khoi.transform.position.z), Quaternion.identity);
        yield return new WaitForSeconds(0.8f);
        if(chet == false)
        {
            GameObject BanC = Instantiate(shuriken , new Vector3(ban.transform.position.x,ban.transform.position.y,shuriken.transform.position.z), Quaternion.identity);
            if(transform.localScale.x > 0)
            {
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(20 , 0);
            }
            else
            {
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-20,0);
            }
        }
    }
    /// <summary>
    /// Turns the entering collider's tag into damage flags. For "danh" and "cau", k runs from 1 to
    /// 8, and a 1 gives a full launch with die set. Every push points away from the collider.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "danh")
        {
            // This object's own AudioSource plays only for "danh".
            GetComponent<AudioSource>().Play();
            hurt = true;
            hurt1 = true;
            int k = Random.Range(1,9);
            if(k == 1)
            {
                die = true;
                if(transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, jumpHigh);
                }
            }
            else if(transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(speed/2, 0);
            }
            else{
               mybody.velocity = new Vector2(-speed/2, 0); 
            }
        }
        // This matches "danh" except that it plays no sound and uses the hurt2 timer.
        if(col.tag == "cau")
        {
            hurt = true;
            hurt2 = true;
            int k = Random.Range(1,9);
            if(k == 1)
            {
                die = true;
                if(transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, jumpHigh);
                }
            }
            else if(transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(speed/2, 0);
            }
            else{
               mybody.velocity = new Vector2(-speed/2, 0); 
            }
        }
        // giu uses the hurt1 timer with no push, and box sets die with no push.
        if(col.tag == "giu")
        {
            hurt = true;
            hurt1 = true;
        }
        if(col.tag == "box")
        {
            hurt = true;
            hurt2 = true;
            die = true;
        }
        // bay and kik always launch the fighter and set die, using hurt1 and hurt2 respectively.
        if(col.tag == "bay")
        {
            hurt = true;
            hurt1 = true;
            die = true;
            if(transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, jumpHigh);
                }
        }
        if(col.tag == "kik")
        {
            hurt = true;
            hurt2 = true;
            die = true;
            if(transform.position.x > col.transform.position.x)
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
    /// This repeats every physics step during overlap, so the flags return right after a hurt timer
    /// clears them.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag == "box")
        {
            hurt = true;
            hurt2 = true;
            die = true;
        }
        if(col.tag == "giu")
        {
            hurt = true;
            hurt1 = true;
        }
        // len pushes straight up at jumpHigh/4, which is 3 when jumpHigh is 12.
        if(col.tag == "len")
        {
            hurt = true;
            hurt1 = true;
            die = true;
            mybody.velocity = new Vector2(0,jumpHigh/4);
        }
        // cau rolls again every step, so staying inside it makes a launch increasingly likely.
        if(col.tag == "cau")
        {
            hurt = true;
            hurt2 = true;
            int k = Random.Range(1,9);
            if(k == 1)
            {
                die = true;
                if(transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, jumpHigh);
                }
            }
            else if(transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(speed/2, 0);
            }
            else{
               mybody.velocity = new Vector2(-speed/2, 0); 
            }
        }
    }
}
