/*
 * Runs a player-driven fighter: Left, Right, Thooi, JuMp, ATTACKK and Skill1 to Skill3 are called
 * from outside, and Update turns the L and R flags into velocity every frame until Thooi clears
 * them. Skill timers, hurt handling and trigger reactions follow the same rules as SasoriP, but
 * att expires after MaxAttTimer. Touching a wall while airborne sets dinh, which suspends
 * horizontal movement.
 */
using System.Collections;
using UnityEngine;

public class Sasorii : MonoBehaviour
{

    private Rigidbody2D mybody;
    private Animator myanim;

    public float speed;
    public float jumpHigh;

    /// <summary>
    /// Set by Left and Right and cleared together only by Thooi. If both are set, R wins because it
    /// is applied last.
    /// </summary>
    private bool R;
    private bool L;
    public bool ground;
    public bool doubleJump;

    public Transform ce;
    public LayerMask las;

    public bool att;
    /// <summary>
    /// Counts while att is set; att clears once it exceeds MaxAttTimer.
    /// </summary>
    public float attTimer;
    public float MaxAttTimer;

    public Transform ban;
    public GameObject Sa;
    public GameObject SaU;

    public bool sk1, sk2, sk3;
    public float demSkil1, demSkil2, demSkil3;
    public float t1, t2, t3;
    public float max1, max2, max3;

    public bool hurt, hurt1, hurt2;
    public float hu1, hu2;
    private float ht1, ht2;

    public bool die, chet;

    public float Mau, mauMax;

    /// <summary>
    /// True while touching a "wall"-tagged object in the air; it blocks the L/R velocity in Update.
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


    void Update()
    {
        // These counters grow without limit; Skill1-3 reset them but never compare them with
        // max1-max3.
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        // Strictly below zero, so a HealthPla.Mau of exactly 0 does not set chet.
        if (HealthPla.Mau < 0)
        {
            chet = true;
        }
        Aniim();
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);

        // While hurt, on a wall or knocked down, horizontal velocity is left to physics.
        if (!hurt && !dinh && !die)
        {
            // L runs first and R overwrites it; with both set, velocity x becomes +speed.
            if (L)
            {

                mybody.velocity = new Vector2(-speed, mybody.velocity.y);
            }
            if (R)
            {
                mybody.velocity = new Vector2(speed, mybody.velocity.y);
            }
        }

        if (ground)
        {
            doubleJump = false;
        }

        // att lasts just over MaxAttTimer seconds per press.
        if (att)
        {
            attTimer += Time.deltaTime;

            if (attTimer > MaxAttTimer)
            {
                attTimer = 0;
                att = false;
            }
        }

        // Skill durations are about 2 s for sk1, 0.1 s for sk2 and 0.3 s for sk3; each counter is
        // zeroed while its skill is inactive.
        if (sk1)
        {
            demSkil1 += Time.deltaTime;
            if (demSkil1 > 2)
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
            if (demSkil2 > 0.1f)
            {
                demSkil2 = 0;
                sk2 = false;
            }
        }
        else
        {
            demSkil2 = 0;
        }
        if (sk3)
        {
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 0.3f)
            {
                demSkil3 = 0;
                sk3 = false;
            }
        }
        else
        {
            demSkil3 = 0;
        }


        // Called every frame for hu1 seconds, so the total effect scales with frame rate. A new
        // hit during the window does not restart ht1.
        if (hurt1)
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
        if (hurt2)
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
    /// Pushes the flags to the Animator before this frame's updates, so it reflects the previous
    /// frame.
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
    /// Faces left through a -3 x scale. R stays set if it already was, and then overrides L in
    /// Update.
    /// </summary>
    public void Left()      //left
    {                       //left

        transform.localScale = new Vector3(-3, 3, 1);
        L = true;

    }

    public void Right()     //right
    {                       //right

        transform.localScale = new Vector3(3, 3, 1);
        R = true;

    }

    /// <summary>
    /// The only way to clear L and R; also zeroes horizontal velocity at once.
    /// </summary>
    public void Thooi()     //thoi
    {
        R = false;
        L = false;
        mybody.velocity = new Vector2(0, mybody.velocity.y);
    }

    /// <summary>
    /// The second branch requires being airborne, so a grounded press never spends the double jump.
    /// One extra jump is allowed per airtime and is re-armed when Update sees ground.
    /// </summary>
    public void JuMp()          //j
    {
            if (ground)
            {
                mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
            }



            if (!ground && !doubleJump)
            {
                mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
                doubleJump = true;
            }
        
    }

    /// <summary>
    /// Does not reset attTimer, so pressing again during an attack does not lengthen it.
    /// </summary>
    public void ATTACKK()
    {

        att = true;


    }


    /// <summary>
    /// Starts sk1 regardless of t1. It needs ground, no hurt and no other active skill, and it
    /// restarts t1 from zero.
    /// </summary>
    public void Skill1()
    {
        if (ground && !hurt && !sk2 && !sk3)
        {
            ban.gameObject.GetComponent<AudioSource>().Play();
            t1 = 0;

            sk1 = true;
        }
    }

    /// <summary>
    /// Same gate as Skill1; the projectile comes from SKK2 0.2 s later, after sk2 has already
    /// cleared.
    /// </summary>
    public void Skill2()
    {
        if (ground && !hurt && !sk1 && !sk3)
        {
            ban.gameObject.GetComponent<AudioSource>().Play();
            t2 = 0;

            sk2 = true;
            StartCoroutine(SKK2());
        }
    }

    /// <summary>
    /// Spawns Sa at ban with the prefab's z, moving 18 units per second toward the facing side and
    /// mirrored when facing left. Cancelled if hurt or die is set during the wait.
    /// </summary>
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(0.2f);
        if (!hurt && !die)
        {
            GameObject BanC = Instantiate(Sa, new Vector3(ban.transform.position.x, ban.transform.position.y, Sa.transform.position.z), Quaternion.identity);
            if (transform.localScale.x > 0)
            {
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(18, 0);
            }
            else
            {
                BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
                BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-18, 0);
            }
        }
    }

    public void Skill3()
    {
        if (ground && !hurt && !sk1 && !sk2 )
        {
            ce.GetComponent<AudioSource>().Play();
            t3 = 0;

            sk3 = true;
            StartCoroutine(SKK3());
        }
    }

    /// <summary>
    /// Spawns SaU at ban after 0.3 s unless hurt or die was set in the meantime; no velocity is
    /// given.
    /// </summary>
    IEnumerator SKK3()
    {
        yield return new WaitForSeconds(0.3f);
        if (!hurt && !die)
        {
            Instantiate(SaU, new Vector3(ban.transform.position.x, ban.transform.position.y, SaU.transform.position.z), Quaternion.identity);
        }

    }



    /// <summary>
    /// danh and cau roll 1 to 8. On a 1 the fighter is knocked down and launched up and away from
    /// the collider; otherwise it is pushed away at half speed. bay and kik always knock down and
    /// launch, box knocks down in place, and giu only hurts.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "danh")
        {
            GetComponent<AudioSource>().Play();
            hurt = true;
            hurt1 = true;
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
    /// Repeats on each physics step during an overlap, so cau rerolls every step and held hazards
    /// raise hurt again right after the timer clears it. len lifts the fighter at a quarter of
    /// jumpHigh.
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
            mybody.velocity = new Vector2(0, jumpHigh / 4);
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
    }
    /// <summary>
    /// Each touching collider reports separately and overwrites dinh, so contact with anything else
    /// in the same step can clear it while the wall is still touched.
    /// </summary>
    void OnCollisionStay2D(Collision2D col)
    {
        if (col.gameObject.tag == "wall" && !ground)
        {
            dinh = true;
        }
        else
        {
            dinh = false;
        }
    }
    /// <summary>
    /// Leaving any wall clears dinh, even if another wall is still being touched.
    /// </summary>
    void OnCollisionExit2D(Collision2D col)
    {
        if (col.gameObject.tag == "wall")
        {

            dinh = false;
        }
    }


}
