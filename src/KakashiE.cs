/*
 * This component drives a character without input: after a three-second start delay it picks a
 * random action each frame, turns to face the object tagged "pla" half a second late, and attacks
 * whenever a linecast from stat to attt hits a collider on mas. Three skills are gated by timers
 * t1 to t3 against max1 to max3, and each skill runs for a fixed time. Trigger contacts set hurt
 * flags that call HealthEne every frame until a timer runs out. The flags hurt, die, chet and sk1
 * to sk3 are shared state: they gate movement, attack and skills, and Aniim copies them to the
 * Animator each frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class KakashiE : MonoBehaviour
{
    Rigidbody2D mybody;
    Animator myanim;
    public GameObject plaa;
    public float speed;
    public float jumpHigh;
    bool R;
    bool L;

    /// <summary>
    /// This is recomputed every Update from a 0.1-radius circle at ce against las. It is true when
    /// any such collider overlaps.
    /// </summary>
    public bool ground;
    public bool doubleJump;

    public Transform ce;

    public LayerMask las;

    public bool att;
    public float attTimer;
    public float MaxAttTimer;

    public GameObject mat;
    public GameObject sett;
    public GameObject Kamu;
    public bool sk1;
    public bool sk2;
    public bool sk3;
    /// <summary>
    /// Seconds the active skill has run. It is held at 0 while its flag is off, so each use counts
    /// from zero.
    /// </summary>
    public float demSkil1;
    public float demSkil2;
    public float demSkil3;
    /// <summary>
    /// Seconds since each skill was last started. They grow every frame without limit, and Movve
    /// lets a skill fire only once its value is at least the matching max.
    /// </summary>
    public float t1;
    public float t2;
    public float t3;
    public float max1;
    public float max2;
    public float max3;
    /// <summary>
    /// hurt blocks movement, attack sight and skills. hurt1 and hurt2 say which HealthEne call
    /// repeats each frame, for hu1 or hu2 seconds; ht1 and ht2 count that time.
    /// </summary>
    public bool hurt;
    public bool hurt1;
    public bool hurt2;
    public float hu1;
    public float hu2;
    float ht1;
    float ht2;
    /// <summary>
    /// die is set by knockdown hits and cleared when a hurt timer ends. chet is set once
    /// HealthEne.Mau is 0 or less, and nothing here clears it.
    /// </summary>
    public bool die;
    public bool chet;

    public float Mau;
    public float mauMax;
    /// <summary>
    /// Start delay counter. Movve is only called once it exceeds 3 seconds.
    /// </summary>
    public float demm;
    // Use this for initialization
    void Start()
    {
        demm = 0;
        // Update reads plaa's position every frame for facing, and SKK3 reads it for placement, so
        // an object tagged "pla" must exist when Start runs.
        plaa = GameObject.FindGameObjectWithTag("pla");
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
        // Growth stops once demm is 3 or more. The last step adds part of a frame, which normally
        // leaves it just above 3 so that the movement gate below can open.
        if(demm<3)
        {
        demm=demm+Time.deltaTime;
        }
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        Aniim();

        // chet is only ever set to true here, so once health reaches zero movement and the attack
        // linecast stay off for good.
        if (HealthEne.Mau <= 0)
        {
            chet = true;
        }


        // sk1 is not in this list, so random movement keeps running during skill 1 and can
        // overwrite its dash velocity.
        if (hurt == false && demm>3 && chet == false && die == false && sk3 == false && sk2 == false)
        {
            Movve();
        }

        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);
        // A new coroutine starts on every frame, and each one applies the side seen on its own
        // frame 0.5 s later. At 60 fps about 30 are pending at once, so the character turns half a
        // second after the target crosses over.
        if (transform.position.x > plaa.transform.position.x)
        {
            StartCoroutine(XOOay1());
        }
        else
        {
            StartCoroutine(XOOay2());
        }
        // Touching ground re-arms the second jump every frame.
        if (ground == true)
        {
            doubleJump = false;
        }
        // Cast only while alive and outside hurt and skills; otherwise sightAtt stays cleared. The
        // RaycastHit2D converts to true when a collider on mas lies between stat and attt.
        sightAtt = false;
        if (hurt == false && chet == false && sk1 == false && sk2 == false && sk3 == false)
        {
            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
        }
        // Attackk runs every frame the line hits, pushing the character forward at a quarter of
        // speed. att is otherwise false, except during skill 3 below, which forces it back to true
        // later in the same frame.
        if (sightAtt == true)
        {
            Attackk();
        }
        else
        {
            att = false;
        }

        // Skill durations are fixed: sk1 clears after 2.5 s, sk2 after 1.3 s and sk3 after 1.7 s,
        // each measured from when its flag was set.
        if (sk1 == true)
        {
            demSkil1 = demSkil1 + Time.deltaTime;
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
            demSkil2 = demSkil2 + Time.deltaTime;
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

        if (sk3 == true)
        {
            // Forcing att true every frame overrides the false set above, because the linecast is
            // skipped while sk3 is on. When the skill ends, mat, which SKK3 activated, is hidden
            // again.
            att = true;
            demSkil3 = demSkil3 + Time.deltaTime;
            if (demSkil3 > 1.7f)
            {
                att=false;
                mat.SetActive(false);
                demSkil3 = 0;
                
                sk3 = false;
            }

        }
        else
        {
            demSkil3 = 0;
        }

        // HealthEne.TruMau is called once per frame while hurt1 holds, so the number of calls over
        // hu1 seconds grows with frame rate. When hurt1 ends it also clears hurt and die even if
        // hurt2 is still running, which lets movement resume during that drain.
        if (hurt1 == true)
        {

            HealthEne.TruMau();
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
            HealthEne.TruNhiuMau();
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
    /// Waits 0.5 s, then sets a negative x scale. Movve, Attackk and SKK1 treat a positive x scale
    /// as facing +x and a negative one as facing -x.
    /// </summary>
    IEnumerator XOOay1(){
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(-3.6f, 3.7f, 1);
    }
	/// <summary>
	/// The mirror of XOOay1: after 0.5 s it sets a positive x scale, facing +x.
	/// </summary>
	IEnumerator XOOay2(){
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(3.6f, 3.7f, 1);
    }
    /// <summary>
    /// This is called before the flags are updated in Update, so the Animator sees values from the
    /// end of the previous frame.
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
    /// k is 1–149 each frame. 1–10 walks forward, 11–14 stops if grounded, 80 jumps, and 20/30/40
    /// cast skills once their cooldowns allow. Any other value leaves velocity unchanged. At 60 fps
    /// a single value comes up about 0.4 times per second.
    /// </summary>
    void Movve()
    {
        int k = Random.Range(1, 150);
        if (hurt == false)
        {
            if (k >= 1 && k <= 10)
            {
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
            if (k == 20)
            {
                // Skills 1 and 3 stop horizontal motion before casting, and skill 2 keeps it. The
                // velocity is zeroed even if the Skill method's own guard then refuses to cast.
                if (t1 >= max1)
                {
                    mybody.velocity = new Vector2(0, mybody.velocity.y);
                    Skill1();
                }
            }
            if (k == 30)
            {
                if (t2 >= max2)
                {
                    Skill2();
                }
            }
            if (k == 40)
            {
                if (t3 >= max3)
                {
                    mybody.velocity = new Vector2(0,mybody.velocity.y);
                    Skill3();
                }
            }


        }
    }
    /// <summary>
    /// From the ground both branches run in one call: the first sets the jump and the second sets
    /// it again and marks doubleJump. Because Update re-arms doubleJump while grounded, an airborne
    /// call jumps only if the flag is still false.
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
    /// Called every frame the attack line hits. It replaces horizontal velocity with a quarter of
    /// speed toward the facing side; for example, speed 8 gives 2 or -2. Vertical velocity is kept.
    /// </summary>
    public void Attackk()
    {
        att = true;
        if (transform.localScale.x > 0)
            mybody.velocity = new Vector2(speed / 4, mybody.velocity.y);
        else
            mybody.velocity = new Vector2(-speed / 4, mybody.velocity.y);
    }



    /// <summary>
    /// The guard keeps skills exclusive and needs ground. Only an accepted cast resets t1, plays
    /// the AudioSource on ce, sets sk1 and schedules the dash.
    /// </summary>
    public void Skill1()
    {
        if (ground == true && hurt == false && sk2 == false && sk3 == false)
        {   t1 = 0;
            ce.GetComponent<AudioSource>().Play();
            sk1 = true;
            
            StartCoroutine(SKK1());
        }
    }
    /// <summary>
    /// The dash sets velocity once, 0.3 s in. Nothing holds it afterwards, so later movement or
    /// attack frames can replace it.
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




    /// <summary>
    /// Skill 2 only resets t2 and sets sk2. Its effect is that sk2 blocks Movve and the attack
    /// linecast for 1.3 s and drives the Animator's skil2.
    /// </summary>
    public void Skill2()
    {
        if (ground == true && hurt == false && sk3 == false && sk1 == false)
        {
            t2 = 0;

           
            sk2 = true;

        }

    }

    /// <summary>
    /// sk3 is not set here. SKK3 sets it 0.6 s later, so during that window the skill-exclusion
    /// guards and the movement gate do not yet see skill 3. t3 is reset at once, which keeps Movve
    /// from starting it twice.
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
    /// Kamu is spawned at the target's position at the start. After 0.5 s the character jumps onto
    /// the target, and sk3 turns on 0.1 s after that. Four copies of sett then appear 0.1 s apart,
    /// each at the target's x read at that moment and at the prefab's own y and z.
    /// </summary>
    IEnumerator SKK3()
    {
        mat.SetActive(true);
        Instantiate(Kamu, plaa.transform.position, Quaternion.identity);
        yield return new WaitForSeconds(0.5f);
        mybody.velocity = new Vector2(0, mybody.velocity.y);
        // With a step limit of 1000, MoveTowards lands exactly on the target whenever it is within
        // 1000 units. The target is the player's x, a y of 1 and this object's own z.
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(plaa.transform.position.x, 1, transform.position.z), 1000);
      
        yield return new WaitForSeconds(0.1f);
        sk3=true;
        yield return new WaitForSeconds(0.1f);
        Instantiate(sett, new Vector3(plaa.transform.position.x, sett.transform.position.y, sett.transform.position.z),Quaternion.identity);
        yield return new WaitForSeconds(0.1f);
        Instantiate(sett, new Vector3(plaa.transform.position.x, sett.transform.position.y, sett.transform.position.z),Quaternion.identity);
        yield return new WaitForSeconds(0.1f);
        Instantiate(sett, new Vector3(plaa.transform.position.x, sett.transform.position.y, sett.transform.position.z),Quaternion.identity);
         yield return new WaitForSeconds(0.1f);
        Instantiate(sett, new Vector3(plaa.transform.position.x, sett.transform.position.y, sett.transform.position.z),Quaternion.identity);

    }

    /// <summary>
    /// The tags are tested independently. "danh" and "cau" hurt with a 1-in-8 launch, and otherwise
    /// give a half-speed horizontal shove with vertical velocity zeroed. "giu" and "box" hurt
    /// without moving the body, "box" also knocking down. "bay" and "kik" always knock down and
    /// launch. "danh", "giu" and "bay" use the hurt1 drain; "cau", "box" and "kik" use hurt2.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "danh")
        {
            // Only "danh" plays a sound, and it uses the AudioSource on this object, not the one
            // on ce.
            GetComponent<AudioSource>().Play();
            hurt = true;
            hurt1 = true;
            // Random.Range with int arguments excludes the upper bound, so k is 1 to 8. For
            // example, k = 1 launches the body at full speed and jumpHigh.
            int k = Random.Range(1, 9);
            {
                if (k == 1)
                {
                    die = true;
                    // The push always goes away from the hitter: positive x when this character is
                    // to its right.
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
    /// Unlike the enter handler, this runs on every physics step while overlapping. The hurt flags
    /// are set again each step, so a drain that times out restarts at once, "cau" rolls its 1-in-8
    /// knockdown each step, and "len" keeps holding an upward velocity of a quarter of jumpHigh.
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
    /// Update draws and casts the attack line between stat and attt. Only colliders on the layers
    /// in mas make sightAtt true.
    /// </summary>
    public Transform stat;
    public Transform attt;
    public bool sightAtt;
    public LayerMask mas;




}
