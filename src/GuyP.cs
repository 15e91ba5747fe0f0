/*
 * Drives a computer-controlled 2D fighter that wanders, jumps, attacks and uses three timed skills
 * at random while facing the object tagged "ene". Update runs the loop each frame: it advances
 * timers, pushes state to the Animator, lets Movve roll a random action once the startup delay has
 * passed, checks ground and the attack line, then counts down active skills and hurt states.
 * Skill1, Skill2 and Skill3 set a flag and start a coroutine that spawns prefabs or dashes after a
 * delay, while Update clears the flag when its duration runs out. Trigger callbacks turn contact
 * with tagged colliders into hurt, die and knockback, which the hurt timers in Update later clear.
 * The flags sk1 to sk3, hurt, die and chet are the shared state that decides which of these steps
 * may run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GuyP : MonoBehaviour
{
    /// <summary>
    /// Physics body whose velocity is written directly by movement, skills and knockback.
    /// </summary>
    Rigidbody2D mybody;
    Animator myanim;
    /// <summary>
    /// Target found by the "ene" tag and fetched again every Update; only its x position is read,
    /// to choose facing.
    /// </summary>
    public GameObject plaa;
    /// <summary>
    /// Horizontal speed, which also scales the attack creep and knockback. Skills 1 and 2 zero it
    /// and later set it to 10.
    /// </summary>
    public float speed;
    /// <summary>
    /// Vertical velocity for jumps and knockdown knockback; skills 1 and 2 zero it and later set it
    /// to 12.
    /// </summary>
    public float jumpHigh;
    bool R;
    bool L;
    /// <summary>
    /// Set each Update from a 0.1-radius overlap circle at ce against the las layers.
    /// </summary>
    public bool ground;
    /// <summary>
    /// Cleared on any grounded frame; a mid-air Jumpp applies only while it is false.
    /// </summary>
    public bool doubleJump;
    /// <summary>
    /// Ground-check point; its AudioSource is also played when skill 2 starts.
    /// </summary>
    public Transform ce;
    public LayerMask las;
    /// <summary>
    /// Animator flag, true on frames where the attack linecast hits and false otherwise.
    /// </summary>
    public bool att;
    public float attTimer;
    public float MaxAttTimer;
    /// <summary>
    /// Spawn point for skill 2 projectiles; its AudioSource also plays when skill 1 starts.
    /// </summary>
    public Transform ban;
    /// <summary>
    /// With ban and ban2, one of the three points that skill 2 spawns at in turn.
    /// </summary>
    public Transform ban1;
    public Transform ban2;
    /// <summary>
    /// Prefab spawned once by skill 1 at this object's x, keeping the prefab's own y and z.
    /// </summary>
    public GameObject skil1;
    /// <summary>
    /// Projectile prefab that skill 2 spawns 18 times; it needs a Rigidbody2D.
    /// </summary>
    public GameObject skil2;
    /// <summary>
    /// Active flags for the three skills. Each is set by its Skill method and cleared by Update
    /// after its duration: 1, 2.5 and 0.7 seconds.
    /// </summary>
    public bool sk1;
    public bool sk2;
    public bool sk3;
    /// <summary>
    /// Seconds each skill has been active, reset to 0 whenever its flag is off.
    /// </summary>
    public float demSkil1;
    public float demSkil2;
    public float demSkil3;
    /// <summary>
    /// Cooldown clocks, zeroed when a skill starts; Movve triggers a skill only once its clock
    /// reaches the matching max value.
    /// </summary>
    public float t1;
    public float t2;
    public float t3;
    public float max1;
    public float max2;
    public float max3;
    /// <summary>
    /// General stagger flag that blocks movement, attacking and starting skills until a hurt timer
    /// clears it.
    /// </summary>
    public bool hurt;
    /// <summary>
    /// Picks the hurt timer: hurt1 calls HealthPla.TruMau and lasts hu1 seconds, hurt2 calls
    /// HealthPla.TruNhiuMau and lasts hu2 seconds.
    /// </summary>
    public bool hurt1;
    public bool hurt2;
    public float hu1;
    public float hu2;
    /// <summary>
    /// Elapsed time of each hurt timer.
    /// </summary>
    float ht1;
    float ht2;
    /// <summary>
    /// Set by heavy hits and knockdowns; blocks Movve and is cleared when a hurt timer ends.
    /// </summary>
    public bool die;
    /// <summary>
    /// Set once HealthPla.Mau drops to 0 or below; nothing here clears it, so movement and attacks
    /// stop for good.
    /// </summary>
    public bool chet;
    /// <summary>
    /// Filled to mauMax in Start, but Update's chet check reads HealthPla.Mau instead of this
    /// field.
    /// </summary>
    public float Mau;
    public float mauMax;
    /// <summary>
    /// Startup delay clock; movement begins only after it passes 3 seconds.
    /// </summary>
    public float demm;
   
    ////------------------------------------------synchan
    public Transform stat;
    /// <summary>
    /// stat and attt are the ends of the attack line; anything on the mas layers between them
    /// triggers Attackk.
    /// </summary>
    public Transform attt;
    public bool sightAtt;
    public LayerMask mas;

    /// <summary>
    /// Zeroes the cooldown clocks so each skill waits a full cooldown first, and caches the
    /// components that Update and the coroutines use.
    /// </summary>
    void Start()
    {
        demm = 0;
        // An object tagged "ene" must exist, since Update reads its position every frame.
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
        plaa = GameObject.FindGameObjectWithTag("ene");
        // Counts up to just past 3 seconds and then stops, which is enough for the demm > 3 test
        // below.
        if (demm < 3)
        {
            demm += Time.deltaTime;
        }
       
        // Cooldown clocks run all the time, even while a skill is active, but each is zeroed when
        // its skill starts.
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        // Runs before this frame's ground check and skill updates, so the Animator sees the state
        // left by the previous frame.
        Aniim();
        if (HealthPla.Mau <= 0)
        {
            chet = true;
        }
        // sk1 is not excluded here. Movve still runs during skill 1, but speed and jumpHigh are 0
        // then, so walking and jumping have no effect, and Skill2 and Skill3 reject the call
        // because sk1 is set. Movve also uses the previous frame's ground, since the overlap check
        // comes after it.
        if (!hurt && demm > 3 && !chet && !die && !sk3 && !sk2)
        {
            Movve();
        }
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);
        // Each frame starts a new delayed flip, so the direction chosen 0.5 seconds ago is what
        // gets applied and turning lags the target by half a second.
        if (transform.position.x > plaa.transform.position.x)
        {
            StartCoroutine(XOOay1());
        }
        else
        {
            StartCoroutine(XOOay2());
        }
        if (ground)
        {
            doubleJump = false;
        }

        // The attack linecast is only cast while alive, not staggered and not using a skill.
        // Otherwise sightAtt stays cleared and Attackk does not run.
        sightAtt = false;
        if (!hurt && !chet && !sk1 && !sk2 && !sk3)
        {
            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
        }
        if (sightAtt)
        {
            // Creeps forward at a quarter of speed for as long as the line stays blocked.
            Attackk();
        }
        else
        {
            att = false;
        }

        // Skill 1 freezes walking and jumping for just over 1 second, then sets speed and jumpHigh
        // to 10 and 12 whatever they were before.
        if (sk1)
        {
            speed = 0;
            jumpHigh = 0;
            demSkil1 += Time.deltaTime;
            if (demSkil1 > 1)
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
        // Skill 2 freezes for 2.5 seconds, which covers SKK2's 18 shots; the last one fires 2.0
        // seconds after the start (0.3 + 17 × 0.1).
        if (sk2)
        {

            speed = 0;
            jumpHigh = 0;
            demSkil2 += Time.deltaTime;
            if (demSkil2 > 2.5f)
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
        // Skill 3 leaves speed alone because SKK3 writes the dash velocity directly; while sk3 is
        // set, Movve, the attack line and facing flips are all suspended.
        if (sk3)
        {
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 0.7f)
            {
                demSkil3 = 0;
                sk3 = false;
            }

        }
        else
        {
            demSkil3 = 0;
        }

        // ------------------------------------------------------------------------------Hurt
        if (hurt1)
        {
            // Runs every frame of the stagger, so HealthPla.TruMau is called once per frame for
            // hu1 seconds, not once per hit.
            HealthPla.TruMau();
            ht1 += Time.deltaTime;
            if (ht1 > hu1)
            {
                die = false;
                ht1 = 0;
                // Clearing hurt here ends the stagger even if the hurt2 timer is still running;
                // the block below does the same the other way round.
                hurt = false;
                hurt1 = false;
            }
        }
        if (hurt2)
        {
            // HealthPla.TruNhiuMau is likewise called every frame for hu2 seconds.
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
    /// After 0.5 seconds, turns to face negative x unless skill 3 is active at that moment; both
    /// flips use the same 3.5 magnitude.
    /// </summary>
    IEnumerator XOOay1()
    {
        yield return new WaitForSeconds(0.5f);
        if (!sk3)
        {
            transform.localScale = new Vector3(-3.5f, 3.5f, 1f);
        }
       
    }
    /// <summary>
    /// Mirror of XOOay1, facing positive x.
    /// </summary>
    IEnumerator XOOay2()
    {
        yield return new WaitForSeconds(0.5f);
        if (!sk3)
        {
            transform.localScale = new Vector3(3.5f, 3.5f, 1f);
        }
       
    }
    /// <summary>
    /// Copies the flags to Animator parameters; "speed" gets the absolute horizontal velocity, so
    /// direction does not matter.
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
    /// Rolls an integer from 1 to 149 on each call, so every branch is a per-frame chance. Values
    /// 1–10 walk (10 in 149), 11–14 stop if grounded, 20, 30 and 40 try skills 1, 2 and 3, and 80
    /// jumps; any other value leaves velocity as it was. At 60 frames per second, k == 80 comes up
    /// about 0.4 times a second (60 / 149).
    /// </summary>
    void Movve()
    {

        int k = Random.Range(1, 150);

        if (!hurt)
        {
            if (k >= 1 & k <= 10)
            {


                // Positive x scale means facing positive x, matching the flip set in XOOay2.
                if (transform.localScale.x > 0)
                {
                    mybody.velocity = new Vector2(speed, mybody.velocity.y);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, mybody.velocity.y);
                }


            }
            if (k > 10 && k < 15)
            {


                if (ground)
                {
                    mybody.velocity = new Vector2(0, mybody.velocity.y);
                }


            }
            if (k == 80)
            {
                Jumpp();
            }
            if (k == 20)
            {
                if (t1 >= max1)
                {
                    // The body is stopped before the call, even if Skill1 then rejects it for
                    // being airborne, hurt or in skill 2.
                    mybody.velocity = new Vector2(0, mybody.velocity.y);
                    Skill1();
                }
            }
            if (k == 30)
            {
                if (t2 >= max2)
                {

                    // No velocity is zeroed here; sk2 stops Movve and attacks but does not itself
                    // change the body's velocity.
                    Skill2();
                }
            }

            if (k == 40)
            {
                if (t3 >= max3)
                {
                    mybody.velocity = new Vector2(0, mybody.velocity.y);
                    Skill3();
                }
            }
        }



    }
    /// <summary>
    /// From the ground both branches run and leave doubleJump true. In the air a call applies only
    /// while doubleJump is false, and Update clears the flag on every grounded frame.
    /// </summary>
    public void Jumpp()
    {

        if (ground)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);

        }
        if (!doubleJump)
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
            doubleJump = true;
        }
    }
    /// <summary>
    /// Called on each frame the attack line is blocked; with speed 10, for example, it creeps at
    /// 2.5 toward the facing side.
    /// </summary>
    public void Attackk()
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
    /// Needs ground, no stagger and no skill 2. On success it plays the sound on ban, restarts
    /// cooldown t1 and schedules the spawn.
    /// </summary>
    public void Skill1()
    {
        
        if (ground && !hurt && !sk2)
        {
            ban.gameObject.GetComponent<AudioSource>().Play();
            t1 = 0;
            sk1 = true;
            StartCoroutine(SKK1());
        }
    }

    /// <summary>
    /// The spawn happens 0.3 seconds later even if sk1 has ended or the character was hit in the
    /// meantime.
    /// </summary>
    IEnumerator SKK1()
    {
        yield return new WaitForSeconds(0.3f);
        Instantiate(skil1, new Vector3(transform.position.x, skil1.transform.position.y, skil1.transform.position.z), Quaternion.identity);

    }
    /// <summary>
    /// Needs ground, no stagger, and neither skill 1 nor skill 3 active.
    /// </summary>
    public void Skill2()
    {
        if (ground && !hurt && !sk1 && !sk3)
        {
            ce.gameObject.GetComponent<AudioSource>().Play();
            t2 = 0;
            sk2 = true;
            StartCoroutine(SKK2());
        }
    }
    /// <summary>
    /// Fires 18 shots 0.1 seconds apart after a 0.3-second wind-up, cycling ban, ban1 and ban2 so
    /// each point fires six times. Each shot reads the facing at its own moment: facing positive x
    /// it moves at (20, -10); otherwise its x scale is mirrored and it moves at (-20, -10). Z comes
    /// from the prefab.
    /// </summary>
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(0.3f);
        GameObject BanC = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1f);
            BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);

        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC1 = Instantiate(skil2, new Vector3(ban1.transform.position.x, ban1.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC1.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC1.transform.localScale = new Vector3(-BanC1.transform.localScale.x, BanC1.transform.localScale.y, 1f);
            BanC1.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);

        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC2 = Instantiate(skil2, new Vector3(ban2.transform.position.x, ban2.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC2.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC2.transform.localScale = new Vector3(-BanC2.transform.localScale.x, BanC2.transform.localScale.y, 1f);
            BanC2.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);

        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC3 = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC3.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC3.transform.localScale = new Vector3(-BanC3.transform.localScale.x, BanC3.transform.localScale.y, 1f);
            BanC3.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);

        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC4 = Instantiate(skil2, new Vector3(ban1.transform.position.x, ban1.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC4.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC4.transform.localScale = new Vector3(-BanC4.transform.localScale.x, BanC4.transform.localScale.y, 1f);
            BanC4.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);

        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC5 = Instantiate(skil2, new Vector3(ban2.transform.position.x, ban2.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC5.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC5.transform.localScale = new Vector3(-BanC5.transform.localScale.x, BanC5.transform.localScale.y, 1f);
            BanC5.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);

        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC6 = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC6.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC6.transform.localScale = new Vector3(-BanC6.transform.localScale.x, BanC6.transform.localScale.y, 1f);
            BanC6.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);

        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC7 = Instantiate(skil2, new Vector3(ban1.transform.position.x, ban1.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC7.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC7.transform.localScale = new Vector3(-BanC7.transform.localScale.x, BanC7.transform.localScale.y, 1f);
            BanC7.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);

        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC8 = Instantiate(skil2, new Vector3(ban2.transform.position.x, ban2.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC8.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC8.transform.localScale = new Vector3(-BanC8.transform.localScale.x, BanC8.transform.localScale.y, 1f);
            BanC8.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);

        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC9 = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC9.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC9.transform.localScale = new Vector3(-BanC9.transform.localScale.x, BanC9.transform.localScale.y, 1f);
            BanC9.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);

        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC10 = Instantiate(skil2, new Vector3(ban1.transform.position.x, ban1.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC10.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC10.transform.localScale = new Vector3(-BanC10.transform.localScale.x, BanC10.transform.localScale.y, 1f);
            BanC10.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);

        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC11 = Instantiate(skil2, new Vector3(ban2.transform.position.x, ban2.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC11.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC11.transform.localScale = new Vector3(-BanC11.transform.localScale.x, BanC11.transform.localScale.y, 1f);
            BanC11.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);

        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC12 = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC12.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC12.transform.localScale = new Vector3(-BanC12.transform.localScale.x, BanC12.transform.localScale.y, 1f);
            BanC12.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);

        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC13 = Instantiate(skil2, new Vector3(ban1.transform.position.x, ban1.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC13.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC13.transform.localScale = new Vector3(-BanC13.transform.localScale.x, BanC13.transform.localScale.y, 1f);
            BanC13.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);

        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC14 = Instantiate(skil2, new Vector3(ban2.transform.position.x, ban2.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC14.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC14.transform.localScale = new Vector3(-BanC14.transform.localScale.x, BanC14.transform.localScale.y, 1f);
            BanC14.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);

        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC15 = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC15.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC15.transform.localScale = new Vector3(-BanC15.transform.localScale.x, BanC15.transform.localScale.y, 1f);
            BanC15.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);

        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC16 = Instantiate(skil2, new Vector3(ban1.transform.position.x, ban1.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC16.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC16.transform.localScale = new Vector3(-BanC16.transform.localScale.x, BanC16.transform.localScale.y, 1f);
            BanC16.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);

        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC17 = Instantiate(skil2, new Vector3(ban2.transform.position.x, ban2.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC17.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC17.transform.localScale = new Vector3(-BanC17.transform.localScale.x, BanC17.transform.localScale.y, 1f);
            BanC17.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);

        }

    }
    /// <summary>
    /// Needs ground, no stagger and neither other skill active; this skill plays no sound.
    /// </summary>
    public void Skill3()
    {
        if (ground && !hurt && !sk1 && !sk2)
        {
            t3 = 0;
            sk3 = true;

            StartCoroutine(SKK3());
        }
    }
    /// <summary>
    /// After 0.4 seconds the whole velocity, vertical included, is replaced by 50 in the facing
    /// direction. Update ends sk3 0.3 seconds later, and nothing here slows the dash.
    /// </summary>
    IEnumerator SKK3()
    {
        yield return new WaitForSeconds(0.4f);
        if (transform.localScale.x > 0)
        {

            mybody.velocity = new Vector2(50, 0);
        }
        else
        {
            mybody.velocity = new Vector2(-50, 0);
        }
    }
    /// <summary>
    /// Runs once per new overlap; the tag picks the hurt timer and whether die and knockback apply.
    /// Knockback points away from the collider: if this object's x is larger it gets +x. During
    /// skill 1 or 2, speed and jumpHigh are 0, so knockback sets the velocity to zero.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {

        ////------------------------------------------------------HurtForPla

        if (col.tag == "danh")
        {
            GetComponent<AudioSource>().Play();
            hurt = true;
            hurt1 = true;
            // Random.Range(1, 9) gives 1 to 8, so a hit knocks down with a 1 in 8 chance;
            // otherwise it is a half-speed horizontal push.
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
        // Same as "danh" but with no sound and using the hurt2 timer.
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
        // Only a hurt1 stagger, with no knockback or die.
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
        // Always a knockdown with full knockback on the hurt1 timer; "kik" below does the same on
        // hurt2.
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
    /// Runs every physics step while overlapping, so a hurt timer that finishes during contact is
    /// set again on the next step.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        ////------------------------------------------------------HurtForPla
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
            // Replaces the velocity with a slow rise and no horizontal movement; with jumpHigh 12,
            // that is 3 upward (12 / 4).
            mybody.velocity = new Vector2(0, jumpHigh / 4);
        }

        if (col.tag == "cau")
        {
            hurt = true;
            hurt2 = true;
            // Rolled again on every step, so long contact makes a knockdown ever more likely: over
            // 10 steps the chance of at least one is 1 − (7/8)^10, about 74%.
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


}
