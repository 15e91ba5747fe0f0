/*
 * Drives a 2D enemy whose behaviour is rolled at random each frame, and feeds its state to an
 * Animator. Update advances the start delay, cooldown and skill timers, turns the enemy toward the
 * object tagged "pla", casts a sight line to decide when to attack, ends timed skills and hurt
 * states, and calls Movve to walk, stop, jump or start one of three skills. The trigger callbacks
 * set the hurt, hurt1, hurt2 and die flags and a knockback velocity according to the collider's
 * tag. Update later clears those flags, and Aniim copies the flags to the Animator. HealthEne.Mau
 * is shared state: once it is at or below zero, chet stops all movement and attacks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Needs a Rigidbody2D and an Animator on the same object, fetched in Start. Positive localScale.x
/// means facing right throughout, and every move, attack and skill reads its direction from that
/// sign.
/// </summary>
public class GuyE : MonoBehaviour 
{
    Rigidbody2D mybody;
    Animator myanim;
	public GameObject plaa;
	public float speed;
    public float jumpHigh;
    bool R, L;
    /// <summary>
    /// Recomputed every Update from a 0.1-radius circle at ce against the las layers.
    /// </summary>
    public bool ground;
    /// <summary>
    /// Set by the second block of Jumpp. It is cleared whenever ground is true, which limits the
    /// enemy to one mid-air jump per landing.
    /// </summary>
    public bool doubleJump;
    public Transform ce;
    public LayerMask las;

    //attack
    public bool att;
    public float attTimer;
    public float MaxAttTimer;

    //skill1
    public Transform ban;
    public Transform ban1;
    public Transform ban2;
    public GameObject skil1;
    public GameObject skil2;
    /// <summary>
    /// Active-skill flags. They are set by Skill1/2/3 and cleared in Update after about 1, 2.5 and
    /// 0.7 seconds.
    /// </summary>
    public bool sk1, sk2, sk3;
    public float demSkil1, demSkil2, demSkil3;
    /// <summary>
    /// Seconds since each skill last started, compared against max1..max3 as cooldowns. They are
    /// never capped.
    /// </summary>
    public float t1, t2, t3;
    public float max1,max2,max3;
    /// <summary>
    /// hurt is the general stun flag. hurt1 and hurt2 select the light or heavy damage path, which
    /// call different HealthEne methods and last hu1 or hu2 seconds.
    /// </summary>
    public bool hurt, hurt1, hurt2;
    public float hu1, hu2;
    float ht1, ht2;
    /// <summary>
    /// die marks a knockback hit and is cleared when the hurt period ends. chet is set once
    /// HealthEne.Mau is at or below zero, and nothing in this class clears it.
    /// </summary>
    public bool die, chet;
	/// <summary>
	/// demm counts up from 0 at start and stops growing after passing 3. Movve stays locked until
	/// then.
	/// </summary>
	public float Mau, mauMax, demm;
    /// <summary>
    /// stat and attt are the endpoints of the sight line that is tested against the mas layers.
    /// </summary>
    public Transform stat;
    public Transform attt;
    public bool sightAtt;
    public LayerMask mas;

    void Start()
    {
		demm = 0;
        // An object tagged "pla" must exist at start, because Update reads plaa's position every
        // frame.
        plaa = GameObject.FindGameObjectWithTag("pla");
		Mau = mauMax;
        t1 = 0f;
        t2 = 0f;
        t3 = 0f;
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
    }

    void Update()
    {
		// Adds frame time only while below 3, so demm ends just above 3. At 60 fps this takes
		// about 180 frames.
		if(demm<3)
		{
			demm += Time.deltaTime;
		}
            t1 += Time.deltaTime;
            t2 += Time.deltaTime;
            t3 += Time.deltaTime;
        // Runs before this frame's state changes, so the Animator always shows the previous
        // frame's flags.
        Aniim();
        // Reads the shared health value. Once chet is true, it blocks both Movve and the
        // sight-line attack for good.
        if (HealthEne.Mau <= 0)
        {
            chet = true;
        }
        // sk1 is not in this list, so Movve still runs during skill 1. During that time speed and
        // jumpHigh are held at 0, so walking stops the enemy and a jump has no height.
        if(!hurt && demm > 3 && !chet && !die && !sk3 && !sk2)
        {
		Movve();
        }
        // Computed after Movve, so Movve and Jumpp act on the previous frame's ground value.
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);

        // A new coroutine starts every frame. Each one sets the facing 0.5 s later, so the enemy
        // turns toward the player half a second late. When the enemy is to the player's right,
        // XOOay1 makes it face left.
        if (this.transform.position.x > plaa.transform.position.x)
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
        // While dead, hurt or in a skill, sightAtt stays cleared, so Attackk does not fire.
        sightAtt = false;
        if(!hurt && !chet && !sk1 && !sk2 && !sk3 )
        {
            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
        }
        if(sightAtt)
        {
            Attackk();
        }
        else
        {
            att = false;
        }
        // When skill 1 ends after 1 s, speed and jumpHigh are set to the fixed values 10 and 12,
        // not restored to what they held before the skill.
        if(sk1)
        {
            speed = 0;
            jumpHigh = 0;
            demSkil1 += Time.deltaTime;
            if(demSkil1 > 1)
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
        // Same pattern as skill 1, but lasting 2.5 s. This leaves room for SKK2's volley, which
        // ends at 2.0 s.
        if(sk2)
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
        // Skill 3 does not zero speed, because its motion comes from the dash velocity that SKK3
        // sets 0.4 s in.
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



        // HealthEne.TruMau is called once per frame while hurt1 holds, so the number of calls
        // depends on frame rate. For example, with hu1 = 0.5 at 60 fps it is about 30 calls. When
        // the period ends, hurt is cleared even if hurt2 is still running.
        if (hurt1)
        {
            HealthEne.TruMau();
            ht1 += Time.deltaTime;
            if (ht1 > hu1)
            {
                die = false;
                ht1 = 0f;
                hurt = false;
                hurt1 = false;
            }
        }

        // Heavy-damage counterpart of the block above, calling HealthEne.TruNhiuMau each frame for
        // hu2 seconds.
        if (hurt2)
        {
            HealthEne.TruNhiuMau();
            ht2 += Time.deltaTime;
            if (ht2 > hu2)
            {
                die = false;
                ht2 = 0f;
                hurt = false;
                hurt2 = false;
            }
        }
    }

    /// <summary>
    /// Faces left at a fixed size of 3.5, unless a dash is active when the wait ends. This keeps
    /// skill 3's direction locked.
    /// </summary>
    IEnumerator XOOay1()
    {
        yield return new WaitForSeconds(0.5f);
        if (!sk3)
        {
            this.transform.localScale = new Vector3(-3.5f, 3.5f, 1);
        }
    }
    IEnumerator XOOay2()
    {
        yield return new WaitForSeconds(0.5f);
        if (!sk3)
        {
            this.transform.localScale = new Vector3(3.5f, 3.5f, 1);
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
        // The absolute value means the same walk parameter serves both directions. For example,
        // velocity.x = -10 gives 10.
        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
    }

    void Movve()
    {
        // Random.Range with int arguments excludes the maximum, so k is 1..149. The odds are per
        // frame: 10/149 to walk and 4/149 to stop (grounded only). Jump and each skill have 1/149
        // each. How often they happen depends on the frame rate.
        int k = Random.Range(1, 150);
        if(!hurt)
        {
            // Walks at full speed in the facing direction and keeps the current vertical velocity.
            if (k >= 1 && k <= 10){
            if (transform.localScale.x > 0)
            {
                    mybody.velocity = new Vector2(speed, mybody.velocity.y);
            }
                else
            {
                    mybody.velocity = new Vector2(-speed, mybody.velocity.y);
            }      
            }

            // k from 11 to 14 stops horizontal motion, but only on the ground, so air momentum is
            // kept.
            if (k>10 && k < 15 && ground)
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
            }
            if (k == 80)
            {
                Jumpp();
            }
			
           // Velocity is zeroed before Skill1 runs, even when Skill1's own checks then refuse to
           // start it.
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
    /// On the ground both blocks run: the same jump velocity is set twice and doubleJump becomes
    /// true. In the air only the second block can fire, and only until ground clears doubleJump
    /// again.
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
    /// Called every frame while the sight line hits, and sets att for the Animator. It moves the
    /// enemy forward at a quarter of speed; for example, speed 10 gives 2.5 units per second.
    /// </summary>
    public void Attackk()
    {
        att = true;
        if (transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(speed/4, mybody.velocity.y);
        }
        else
        {
            mybody.velocity = new Vector2(-speed/4, mybody.velocity.y);
        }
    }
    /// <summary>
    /// Requires ground, no hurt and no active skill 2. It restarts the cooldown and plays the sound
    /// from ban's AudioSource.
    /// </summary>
    public void Skill1()
    {
            if (ground && !hurt && !sk2)
            {
                ban.gameObject.GetComponent<AudioSource>().Play();
                t1 = 0f;
                sk1 = true;
                StartCoroutine(SKK1());
            }
    }

    IEnumerator SKK1()
    {
        yield return new WaitForSeconds(0.3f);
        // Spawns at the enemy's x but keeps the prefab's own y and z, so the effect's height comes
        // from the prefab.
        Instantiate(skil1, new Vector3(transform.position.x, skil1.transform.position.y, skil1.transform.position.z), Quaternion.identity);
}

    /// <summary>
    /// Cannot overlap skill 1 or skill 3. The sound comes from the AudioSource on the ground-probe
    /// object ce.
    /// </summary>
    public void Skill2()
    {
            if (ground && !hurt && !sk1 && !sk3)
            {
                ce.gameObject.GetComponent<AudioSource>().Play();
                t2 = 0f;
                sk2 = true;
                StartCoroutine(SKK2());
            }
    }

    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(0.3f);

        // SKK2 spawns 18 projectiles, cycling through the ban, ban1 and ban2 spawn points six
        // times. The first spawns at 0.3 s, then one every 0.1 s, so the last spawns at 2.0 s.
        // That is before sk2 clears at about 2.5 s.
        GameObject BanC = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        // When facing right, the projectile moves right and down at (20, -10). Otherwise its
        // sprite is mirrored and it moves at (-20, -10).
        if (transform.localScale.x > 0)
        {
            BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
            BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);

        GameObject BanC1 = Instantiate(skil2, new Vector3(ban1.transform.position.x, ban1.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        // Facing is read again at every spawn, so if the enemy turns mid-volley, later projectiles
        // follow the new direction.
        if (transform.localScale.x > 0)
        {
            BanC1.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC1.transform.localScale = new Vector3(-BanC1.transform.localScale.x, BanC1.transform.localScale.y, 1);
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
            BanC2.transform.localScale = new Vector3(-BanC2.transform.localScale.x, BanC2.transform.localScale.y, 1);
            BanC2.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);

        // Second pass through ban, ban1 and ban2.
        GameObject BanC3 = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC3.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC3.transform.localScale = new Vector3(-BanC3.transform.localScale.x, BanC3.transform.localScale.y, 1);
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
            BanC4.transform.localScale = new Vector3(-BanC4.transform.localScale.x, BanC4.transform.localScale.y, 1);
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
            BanC5.transform.localScale = new Vector3(-BanC5.transform.localScale.x, BanC5.transform.localScale.y, 1);
            BanC5.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);

        // Third pass through the three spawn points.
        GameObject BanC6 = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC6.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC6.transform.localScale = new Vector3(-BanC6.transform.localScale.x, BanC6.transform.localScale.y, 1);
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
            BanC7.transform.localScale = new Vector3(-BanC7.transform.localScale.x, BanC7.transform.localScale.y, 1);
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
            BanC8.transform.localScale = new Vector3(-BanC8.transform.localScale.x, BanC8.transform.localScale.y, 1);
            BanC8.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);

        // Fourth pass.
        GameObject BanC9 = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC9.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC9.transform.localScale = new Vector3(-BanC9.transform.localScale.x, BanC9.transform.localScale.y, 1);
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
            BanC10.transform.localScale = new Vector3(-BanC10.transform.localScale.x, BanC10.transform.localScale.y, 1);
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
            BanC11.transform.localScale = new Vector3(-BanC11.transform.localScale.x, BanC11.transform.localScale.y, 1);
            BanC11.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);

        // Fifth pass.
        GameObject BanC12 = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC12.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC12.transform.localScale = new Vector3(-BanC12.transform.localScale.x, BanC12.transform.localScale.y, 1);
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
            BanC13.transform.localScale = new Vector3(-BanC13.transform.localScale.x, BanC13.transform.localScale.y, 1);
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
            BanC14.transform.localScale = new Vector3(-BanC14.transform.localScale.x, BanC14.transform.localScale.y, 1);
            BanC14.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);

        // Sixth and last pass. The volley stops at BanC17 with no wait after it.
        GameObject BanC15 = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity);
        if (transform.localScale.x > 0)
        {
            BanC15.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10);
        }
        else
        {
            BanC15.transform.localScale = new Vector3(-BanC15.transform.localScale.x, BanC15.transform.localScale.y, 1);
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
            BanC16.transform.localScale = new Vector3(-BanC16.transform.localScale.x, BanC16.transform.localScale.y, 1);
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
            BanC17.transform.localScale = new Vector3(-BanC17.transform.localScale.x, BanC17.transform.localScale.y, 1);
            BanC17.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
    }

    /// <summary>
    /// The only skill with no sound. Requires ground, no hurt and neither other skill active.
    /// </summary>
    public void Skill3()
    {
            if (ground && !hurt && !sk1 && !sk2)
            {
                t3 = 0f;
                sk3 = true;
                StartCoroutine(SKK3());
            }
    }

    IEnumerator SKK3()
    {
        yield return new WaitForSeconds(0.4f);

        // Dashes at 50 units per second in the facing direction with no vertical velocity. This
        // starts 0.4 s in, and skill 3 ends at 0.7 s.
        if(transform.localScale.x>0)
        {
            mybody.velocity = new Vector2(50, 0);
        }
        else
        {
            mybody.velocity = new Vector2(-50, 0);
        }
    }

	/// <summary>
	/// Dispatches on the collider's tag. Tags that set hurt1 take the light path and tags that set
	/// hurt2 the heavy path. Knockback always points away from the collider: if the enemy is to its
	/// right, x is positive.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag=="danh")
        {
            GetComponent<AudioSource>().Play();

            hurt = true;
            hurt1 = true;
            // Random.Range(1, 9) returns 1 to 8, so a 1-in-8 hit sets die and throws the enemy up
            // and away. Any other roll pushes it away horizontally at half speed. If speed is 0
            // during a skill, the horizontal part is 0.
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

        // Same roll and knockback as "danh", but on the heavy path and with no sound.
        if(col.tag=="cau")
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

        // Light hurt with no knockback and no change to die.
        if(col.tag=="giu")
        {
            hurt = true;
            hurt1 = true;
        }

        // Heavy hurt with die set, but the velocity is left unchanged.
        if(col.tag=="box")
        {
            hurt = true;
            hurt2 = true;
            die = true;
        }

        // Always sets die and always knocks the enemy up and away, on the light path.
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


        // Same as "bay", but on the heavy path.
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
	/// Runs on every physics step while the overlap lasts, so the flags are raised again after
	/// Update clears them. Because ht1 and ht2 are not reset here, the hurt state renews until the
	/// enemy leaves the trigger.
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

        // Sets a small upward push of a quarter of jumpHigh, with no horizontal motion. For
        // example, jumpHigh 12 gives 3.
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
            // The 1-in-8 roll repeats on every step of contact, so a knock-up becomes more likely
            // the longer the overlap lasts. The chance of at least one after 10 steps is 1 -
            // (7/8)^10, about 74%.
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
