/*
 * Runs a computer-controlled fighter that targets the object tagged "pla". Each Update advances
 * timers, probes for ground at ce and turns toward plaa. It attacks while a linecast from stat to
 * attt hits mas, and otherwise rolls a random action in Movve. Skill1, Skill2 and Skill3 set sk1,
 * sk2 or sk3 and start coroutines that spawn khoi, clone or shuriken, and Update clears each flag
 * once its duration has passed. Trigger callbacks map collider tags to hurt, hurt1, hurt2 and die,
 * and Update then calls HealthEne every frame until ht1 or ht2 passes hu1 or hu2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class NarutoE : MonoBehaviour
{
    private Rigidbody2D mybody;
    private Animator myanim;
    /// <summary>
    /// This is the facing target: Start fills it from the tag "pla", and Update compares x
    /// positions with it.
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
    /// This is the centre of the 0.1-radius ground probe; its AudioSource also plays for Skill2.
    /// </summary>
    public Transform ce;
    public LayerMask las;
    public bool att;
    public float attTimer;
    public float MaxAttTimer;
    /// <summary>
    /// This is the shuriken spawn point; its AudioSource plays for Skill1.
    /// </summary>
    public Transform ban;
    public GameObject khoi;
    public GameObject clone;
    public GameObject shuriken;
    /// <summary>
    /// Each is true while its skill runs. Update clears sk1 after just over 2 s, and sk2 and sk3
    /// after just over 1 s.
    /// </summary>
    public bool sk1;
    public bool sk2;
    public bool sk3;
    /// <summary>
    /// Each holds the time spent in a running skill and is held at 0 while that skill is off.
    /// </summary>
    public float demSkil1;
    public float demSkil2;
    public float demSkil3;
    /// <summary>
    /// Each holds the seconds since its skill last fired. Movve fires a skill only once its clock
    /// reaches max1, max2 or max3.
    /// </summary>
    public float t1;
    public float t2;
    public float t3;
    public float max1;
    public float max2;
    public float max3;
    /// <summary>
    /// While set, this blocks movement, skills and the attack linecast until a hurt timer expires.
    /// </summary>
    public bool hurt;
    /// <summary>
    /// These choose which HealthEne call Update repeats each frame. hu1 and hu2 are the durations
    /// in seconds; ht1 and ht2 are the elapsed time.
    /// </summary>
    public bool hurt1;
    public bool hurt2;
    public float hu1;
    public float hu2;
    private float ht1;
    private float ht2;
    /// <summary>
    /// This is set together with a knockback. It stops Movve and makes SKK2 spawn nothing, and it
    /// is cleared when a hurt timer ends.
    /// </summary>
    public bool die;
    /// <summary>
    /// This is set once HealthEne.Mau is at or below 0; nothing in this class clears it.
    /// </summary>
    public bool chet;
    public float Mau;
    public float mauMax;
    /// <summary>
    /// This is the start-up clock; Movve waits until it passes 3 seconds.
    /// </summary>
    public float demm;
    /// <summary>
    /// stat and attt are the two ends of the attack linecast, and mas is the layer mask it tests.
    /// </summary>
    public Transform stat;
    public Transform attt;
    public bool sightAtt;
    public LayerMask mas;
    void Start()
    {
        demm = 0;
        plaa = GameObject.FindGameObjectWithTag("pla");
        Mau = mauMax;
        t1 = 0;
        t2 = 0;
        t3 = 0;
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
    }
    void Update()
    {
        // It stops counting once it reaches 3 or more, so it settles at the first frame value at
        // or above 3.
        if(demm<3)
        {
            demm+=Time.deltaTime;
        }
        // These cooldown clocks run every frame, even during a skill; each Skill method zeroes its
        // own clock.
        t1+=Time.deltaTime;
        t2+=Time.deltaTime;
        t3+=Time.deltaTime;
        Aniim();
        // HealthEne.Mau is read through the type, so it is a static value shared by every instance
        // rather than a per-instance one.
        if(HealthEne.Mau<=0)
        {
            chet = true;
        }
        // Skill 1 is the only skill that leaves random movement running.
        if(hurt == false && demm>3 && chet == false && die == false && sk3 == false && sk2 == false)
        
        {
            Movve();
        }
        ground = Physics2D.OverlapCircle(ce.transform.position,0.1f,las);
        // A fresh coroutine starts every frame, so facing follows the target's side with a 0.5 s
        // lag. A positive x scale means moving toward +x in Movve, Attackk and SKK1.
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
        // While dead, hurt or using a skill the linecast is not run and sightAtt stays cleared, so
        // no attack runs then.
        sightAtt = false;
        if(hurt == false && chet == false && sk1 == false && sk2 == false && sk3 == false)
        {
            Debug.DrawLine(stat.transform.position,attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position,attt.transform.position,mas);
        }
        // Each frame with a hit pushes forward at speed/4; a single miss clears att.
        if(sightAtt == true)
        {
            Attackk();
        }
        else{
            att = false;
        }
        if(sk1 == true)
        {
            // At 60 frames per second, demSkil1 passes 2 after 121 frames, so sk1 lasts just over
            // 2 s.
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
            // Zeroing speed and jumpHigh every frame roots the fighter and also cancels any
            // knockback, which uses these values. When the skill ends they are set to 10 and 12,
            // replacing any Inspector values.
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
            // This is called on every frame until ht1 exceeds hu1. With hu1 = 0.5 at 60 fps, that
            // comes to about 30 calls.
            HealthEne.TruMau();
            ht1 +=Time.deltaTime;
            if(ht1>hu1)
            {
                // Ending this timer clears hurt and die even if hurt2 is still running.
                die = false;
                ht1 = 0;
                hurt = false;
                hurt1 = false;
            }
        }
        if(hurt2 == true)
        {
            // This is the hurt2 counterpart: it repeats every frame until ht2 exceeds hu2, then
            // clears hurt and die.
            HealthEne.TruNhiuMau();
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
    /// Sets the x scale to -3 after 0.5 s, which is used when this fighter is to the right of plaa.
    /// The magnitude of 3 is fixed here.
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
    /// The string keys must match parameters in the Animator Controller; speed is the absolute
    /// horizontal velocity.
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
    /// k ranges from 1 to 149, because the int overload excludes its max. Each frame has a 10/149
    /// chance to walk forward at speed and a 4/149 chance to halt if grounded. It also has a 1/149
    /// chance each to jump and to fire each skill whose clock is ready. At 60 fps, the jump roll
    /// hits about 0.4 times a second, and other values leave velocity unchanged.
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
                // Horizontal velocity is zeroed even if Skill1 then refuses to start.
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
    /// Sets vertical velocity to jumpHigh if grounded or if doubleJump is false. The second branch
    /// sets doubleJump, which Update clears while grounded.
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
    /// Sets att and nudges forward at a quarter of speed, for example 2.5 when speed is 10.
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
    /// Needs ground, no hurt and neither other skill running. It resets t1, spawns khoi at this x
    /// and y with the prefab's own z, and starts the dash.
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
    /// After 0.8 s, dashes at full speed in the facing direction and zeroes vertical velocity.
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
    /// Spawns khoi and clone three times, at 0.2, 0.4 and 0.6 s; die is tested only before the
    /// first pair.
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
    /// Two khoi spawn at once. After 0.8 s, unless chet is set, a shuriken leaves ban at 20 units
    /// per second in the facing direction, so the shuriken prefab needs a Rigidbody2D. sk3 is still
    /// set at that point, since it lasts just over 1 s.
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
    /// Maps the entering collider's tag to damage state. Random.Range(1,9) yields 1 to 8, so k == 1
    /// is a 1 in 8 chance. The horizontal push always points away from the collider: if this
    /// fighter is to its right, x velocity is positive.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "danh")
        {
            // Only the "danh" hit plays this object's own AudioSource.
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
        // This works the same as "danh", but is silent and uses the hurt2 timer.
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
        // giu starts the hurt1 timer with no push, while box sets die, also with no push.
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
        // bay and kik always launch the fighter, using hurt1 and hurt2 respectively.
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
    /// This runs every physics step while overlapping, so these flags are set again right after a
    /// hurt timer clears them.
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
        // len lifts straight up at a quarter of jumpHigh, for example 3 when jumpHigh is 12.
        if(col.tag == "len")
        {
            hurt = true;
            hurt1 = true;
            die = true;
            mybody.velocity = new Vector2(0,jumpHigh/4);
        }
        // cau rerolls every step, so a long overlap is very likely to end in a launch.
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
