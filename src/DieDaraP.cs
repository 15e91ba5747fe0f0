/*
 * Drives a 2D enemy fighter that wanders at random, turns toward the object tagged "ene", makes a
 * melee lunge when a sight line hits, casts three timed skills and reacts to tagged trigger hits.
 * Update does the work each frame: it advances the cooldown and duration timers and calls Movve
 * for a random action only when past the start delay and not hurt, chet, die, sk1 or sk2. It then
 * runs the sight check and ends skill and hurt states once their timers pass. Skill methods set
 * flags and start coroutines that spawn projectiles after short delays. Trigger callbacks set the
 * hurt flags and knockback, which Update later clears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DieDaraP : MonoBehaviour
{
    private Rigidbody2D mybody;

    private Animator myanim;
    public GameObject plaa;

    public float speed;
    public float jumpHigh;
    private bool R, L;


    /// <summary>
    /// ground comes from a 0.1-radius circle at ce against las; doubleJump is reset to false on
    /// every frame ground is true, which re-arms the air jump in Jumpp.
    /// </summary>
    public bool ground, doubleJump;
    public Transform ce;
    public LayerMask las;


    public bool att;
    public float attTimer, MaxAttTimer;

    public Transform ban;
    public GameObject bo, bombTh, chimB;
    public GameObject nhenBomb;

    public bool sk1, sk2, sk3;

    /// <summary>
    /// Time spent in the active skill: sk1 ends once demSkil1 exceeds 0.1 s, sk2 after 1 s and sk3
    /// after 6 s; each counter is held at zero while its skill is off.
    /// </summary>
    public float demSkil1, demSkil2, demSkil3;

    /// <summary>
    /// tN is time since skill N last started; Movve only allows skill N once tN has reached maxN.
    /// </summary>
    public float t1, t2, t3, max1, max2, max3;

    /// <summary>
    /// hurt blocks Movve and the sight check; hurt1 or hurt2 selects which HealthPla call runs each
    /// frame and whether hu1 or hu2 ends the state.
    /// </summary>
    public bool hurt, hurt1, hurt2;
    public float hu1, hu2;
    private float ht1, ht2;

    public bool die, chet;

    public float Mau;
    public float mauMax;

    /// <summary>
    /// Start-delay counter: it stops growing once it reaches 3, and Movve only runs after it passes
    /// 3.
    /// </summary>
    public float demm;

    /// <summary>
    /// Time since the last bomb drop while sk3 is on; a bomb is spawned each time it exceeds t3Max.
    /// </summary>
    public float t3t;
    public float t3Max;

   /// <summary>
   /// Endpoints of the sight line cast against mas; a hit triggers Attackk.
   /// </summary>
   public Transform stat, attt;
    public bool sightAtt;
    public LayerMask mas;
    void Start()
    {
        demm = 0;
        plaa = GameObject.FindGameObjectWithTag("ene");
        Mau = mauMax;
        t1 = 0; t2 = 0; t3 = 0;
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
    }

    void Update()
    {
        // The target is looked up by tag again every frame, so a replaced "ene" object is picked
        // up at once.
        plaa = GameObject.FindGameObjectWithTag("ene");
        if (demm < 3)
        {
            demm += Time.deltaTime;
        }
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        // Animator values are sent before ground and att are recomputed below, so those two lag by
        // one frame.
        Aniim();

        if (HealthPla.Mau <= 0)
        {
            chet = true;
        }

        if (!hurt)
        {
            if (demm > 3)
            {
                if (!chet)
                {

                    if (!die)
                    {

                        if (!sk1)
                        {
                            if (!sk2)
                            {
                                Movve();
                            }
                        }
                    }

                }
            }
        }
        // ground is refreshed here regardless of hurt or death state.
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);

       
        // A new delayed turn starts every frame, so facing follows the target's side as it was
        // about half a second earlier.
        if (transform.position.x>plaa.transform.position.x)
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

        sightAtt = false;
        if (!hurt && !chet)
        {
            if (!sk1)
            {
                if (!sk2)
                {
                    if (!sk3)
                    {
                        Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
                        // Sight is only looked for while alive, not hurt and not in a skill.
                        // Otherwise it stays cleared, so no attack runs then.
                        sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
                    }
                }
            }
        }
        
        if (sightAtt == true)
        {
            Attackk();
        }
        else
        {
            att = false;
        }

        // sk1 is a short lock of just over 0.1 s that freezes Movve while the shot from SKK1 is
        // pending.
        if (sk1)
        {
            demSkil1 += Time.deltaTime;
            if (demSkil1 > 0.1f)
            {
                demSkil1 = 0;
                sk1 = false;
            }
        }
        else
        {
            demSkil1 = 0;
        }

        if (sk2)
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

        // During sk3 gravity is off and height is capped at 0.7, so the jump from Skill3 ends in a
        // hover. If t3Max were 0.5, fewer than twelve bombs would fall before the 6-second limit
        // restores gravity 3.
        if (sk3)
        {
            mybody.gravityScale = 0;
            if (transform.position.y > 0.7f)
            {
                transform.position = new Vector3(transform.position.x, 0.7f, transform.position.z);
            }
            t3t += Time.deltaTime;
            if (t3t > t3Max)
            {
                StartCoroutine(SKK3());
                t3t = 0;
            }
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 6)
            {
                mybody.gravityScale = 3;
                t3t = 0;
                demSkil3 = 0;
                sk3 = false;
            }
        }
        else
        {
            t3t = 0;
            demSkil3 = 0;
        }

        // HealthPla.TruMau is called on every frame of the hurt1 state, not once per hit; when ht1
        // passes hu1, hurt and die are both cleared.
        if (hurt1)
        {
            HealthPla.TruMau();
            ht1 += Time.deltaTime;
            if (ht1 > hu1)
            {
                die = false;
                ht1 = 0; hurt = false; hurt1 = false;
            }
        }
        // Same as hurt1, using HealthPla.TruNhiuMau and hu2. Either timer finishing clears the
        // shared hurt flag.
        if (hurt2)
        {
            HealthPla.TruNhiuMau();
            ht2 += Time.deltaTime;
            if (ht2 > hu2)
            {
                die = false;
                ht2 = 0; hurt = false; hurt2 = false;
            }
        }
    }

    /// <summary>
    /// Faces left (scale x -3) after half a second unless sk1 is active, which keeps a shot aimed
    /// the way it started.
    /// </summary>
    IEnumerator XOOay1()
    {
        yield return new WaitForSeconds(0.5f);
        if (!sk1)
        {
            transform.localScale = new Vector3(-3, 3, 1);
        }

    }
    IEnumerator XOOay2()
    {
        yield return new WaitForSeconds(0.5f);
        if (!sk1)
        {
            transform.localScale = new Vector3(3, 3, 1);
        }

    }

    /// <summary>
    /// Copies the state flags into animator bools; speed is the absolute horizontal velocity.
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
    /// Picks one random action per frame. The walk direction follows the sign of localScale.x, so
    /// it matches the current facing.
    /// </summary>
    void Movve()
    {
        // Random.Range with ints excludes 150, so k is 1..149. Values 1-10 walk, 11-14 stop if
        // grounded, 80 jumps, and 20, 30 and 40 try skills 1-3. For example, walking has a 10/149
        // chance on each frame.
        int k = Random.Range(1, 150);
        if (!hurt)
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
            if (k > 10 && k < 15 && ground)
            {
                mybody.velocity = new Vector2(0, mybody.velocity.y);
            }
            if (k == 80)
            {
                Jumpp();
            }
            // Skill 3 is not checked in Update's gate for Movve, so during sk3 the k of 20 or 30
            // still reaches the sk3 branches of Skill1 and Skill2.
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
    /// On the ground both branches run and set the same upward speed. In the air only the unused
    /// second jump fires, and after that none does until ground resets doubleJump.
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
    /// Sets att and creeps forward at a quarter of speed in the facing direction.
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
    /// The grounded cast needs no other skill active and sets sk1. The sk3 branch fires the same
    /// shot from the hover without setting sk1, so it does not freeze Movve.
    /// </summary>
    public void Skill1()
    {
        if (ground)
        {
            if (!hurt)
            {
                if (!sk2)
                {
                    if (!sk3)
                    {
                        ce.gameObject.GetComponent<AudioSource>().Play();
                        t1 = 0;
                        sk1 = true;
                        StartCoroutine(SKK1());
                    }
                }
            }
        }
        if (sk3)
        {
            t1 = 0;
            StartCoroutine(SKK1());
        }
    }
    /// <summary>
    /// Spawns bo at this object's x but the prefab's own y and z, then sends it 7 units per second
    /// in the facing direction. Facing left also mirrors its scale.
    /// </summary>
    IEnumerator SKK1()
    {
        yield return new WaitForSeconds(0.2f);
        GameObject BanC = Instantiate(bo, new Vector3(transform.position.x, bo.transform.position.y, bo.transform.position.z), Quaternion.identity);
        
        if (transform.localScale.x > 0)
        {

            BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(7, 0);

        }
        else
        {
            BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
            BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-7, 0);
        }
    }

    /// <summary>
    /// The grounded cast sets sk2 and starts a two-shot volley. During sk3 it instead drops a
    /// bombTh at the current position.
    /// </summary>
    public void Skill2()
    {
        if (ground)
        {
            if (!hurt)
            {
                if (!sk1)
                {
                    if (!sk3)
                    {
                        ban.gameObject.GetComponent<AudioSource>().Play();
                        t2 = 0;
                        StartCoroutine(SKK2());
                        sk2 = true;
                    }
                }
            }
        }
        if (sk3)
        {
            t2 = 0;
            Instantiate(bombTh, transform.position, Quaternion.identity);
        
        }
    }
    /// <summary>
    /// Fires two chimB shots from ban, 0.2 s apart. Each shot is skipped if hurt or die is set at
    /// that moment.
    /// </summary>
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(0.2f);
        if (!hurt)
        {
            if (!die)
            {
                GameObject BanC = Instantiate(chimB, new Vector3(ban.transform.position.x, ban.transform.position.y, chimB.transform.position.z), Quaternion.identity);

                if (transform.localScale.x > 0)
                {

                    BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(7, 0);

                }
                else
                {
                    BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
                    BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-7, 0);
                }
            }
        }

        yield return new WaitForSeconds(0.2f);
        if (!hurt)
        {
            if (!die)
            {
                GameObject BanC = Instantiate(chimB, new Vector3(ban.transform.position.x, ban.transform.position.y, chimB.transform.position.z), Quaternion.identity);

                if (transform.localScale.x > 0)
                {

                    BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(7, 0);

                }
                else
                {
                    BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
                    BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-7, 0);
                }
            }
        }

    }
    /// <summary>
    /// Starts the hover skill: it sets sk3 and jumps. Update then removes gravity and drops bombs
    /// until the 6-second limit.
    /// </summary>
    public void Skill3()
    {
        if (ground)
        {
            if (!hurt)
            {
                if (!sk1)
                {
                    if (!sk2)
                    {
                        t3 = 0;
                        sk3 = true;
                        Jumpp();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Throws a spider bomb forward with a random horizontal speed between 3 and 4 and an upward
    /// speed of 3.
    /// </summary>
    IEnumerator SKK3()
    {
        yield return new WaitForSeconds(0.05f);

        GameObject BanC = Instantiate(nhenBomb, new Vector3(ban.transform.position.x, ban.transform.position.y, nhenBomb.transform.position.z), Quaternion.identity);

        if (transform.localScale.x > 0)
        {

            BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(3f, 4f), 3);

        }
        else
        {
            BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
            BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-4f, -3f), 3);
        }
    }
    /// <summary>
    /// Each tag sets hurt plus hurt1 or hurt2, which picks the HealthPla call and recovery time.
    /// Knockback always pushes away from the collider's x.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "danh")
        {
            GetComponent<AudioSource>().Play();
            hurt = true;
            hurt1 = true;
            // k is 1..8, so one hit in eight sets die and launches with full speed and jumpHigh.
            // The others slide back at half speed with vertical speed zeroed.
            int k = Random.Range(1, 9);
            if (k == 1)
            {
                die = true;
                if (transform.position.x>col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed, jumpHigh);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, jumpHigh);
                }

            }
            else
            { if (transform.position.x > col.transform.position.x)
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
        // "giu" only marks a hurt1 state, with no knockback and no die.
        if (col.tag == "giu")
        {
            hurt = true;
            hurt1 = true;

        }
        // "box" sets die with hurt2 but leaves velocity unchanged.
        if (col.tag == "box")
        {
            hurt = true;
            hurt2 = true;
            die = true;
        }
       
        // "bay" and "kik" always set die and launch; they differ only in using hurt1 or hurt2.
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
    /// Runs on each physics step while overlapping, so these states are renewed for as long as
    /// contact lasts.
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
        // "len" holds the fighter in the die state and lifts it at a quarter of jumpHigh while
        // touching.
        if (col.tag == "len")
        {
            hurt = true;
            hurt1 = true;
            die = true;
            mybody.velocity = new Vector2(0, jumpHigh / 4);
        }
        // The one-in-eight launch roll repeats on every step of contact, so staying inside a "cau"
        // collider makes a launch more likely over time.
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
    }
}
