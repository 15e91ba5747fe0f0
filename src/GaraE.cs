/*
 * Runs a computer-controlled fighter with the same moves, skills and hit reactions as the player
 * component, but it picks actions by itself. After a 3-second start delay, Update lets Movve roll
 * a random number each frame to walk, stop, jump or start a skill whose cooldown has passed.
 * Update also turns the body toward the object tagged pla with a half-second lag. It attacks
 * whenever a linecast from stat to attt meets a layer in mas. Health lives in the static HealthEne
 * and is drained each frame during hurt phases started by tagged triggers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GaraE : MonoBehaviour
{
    private Rigidbody2D mybody;
    private Animator myanim;
    /// <summary>
    /// Found once in Start by the pla tag. Update reads its position every frame, so an object with
    /// that tag must exist when Start runs.
    /// </summary>
    public GameObject plaa;
    public float speed;
    public float jumpHigh;
    private bool R;
    private bool L;
    public bool ground;
    public bool doubleJump;
    public Transform ce;
    public LayerMask las;
    public bool att;
    public float attTimer;
    public float MaxAttTimer;

    public Transform ban;
    public GameObject skil2;
    public GameObject skil3;
    public bool sk1;
    public bool sk2;
    public bool sk3;
    public float demSkil1;
    public float demSkil2;
    public float demSkil3;
    public float t1;
    public float t2;
    public float t3;
    /// <summary>
    /// Cooldowns: Movve only starts skill N once tN has reached maxN.
    /// </summary>
    public float max1;
    public float max2;
    public float max3;
    public bool hurt;
    public bool hurt1;
    public bool hurt2;
    public float hu1;
    public float hu2;
    private float ht1;
    private float ht2;
    public bool die;
    public bool chet;
    public float Mau;
    public float mauMax;
    /// <summary>
    /// Seconds since start, counted up to 3 and then left alone. Movve is allowed only once this
    /// value exceeds 3.
    /// </summary>
    public float demm;

    /// <summary>
    /// Endpoints of the attack sight line. mas selects which layers count as a target.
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
        if(demm < 3)
        {
            demm += Time.deltaTime;
        }
        
        t1 += Time.deltaTime;
        t2 += Time.deltaTime;
        t3 += Time.deltaTime;
        Aniim();
        // Unlike the player check, a health of exactly 0 already sets chet here.
        if (HealthEne.Mau <= 0)
        {
            chet = true;
        }
        // Any skill in progress blocks Movve, so no new random action interrupts it.
        if (hurt == false && demm > 3 && chet == false && die == false && sk1 == false && sk3 == false && sk2 == false)
        {
            Movve();
        }
        ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);
        // A new coroutine starts every frame, and each one flips the scale 0.5 s later to the side
        // that was true when it began. So turning lags half a second, and about 30 are pending at
        // once at 60 fps.
        if(transform.position.x > plaa.transform.position.x)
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
        // sightAtt is looked for only when alive, not hurt and no skill is active. Otherwise it
        // stays cleared, and no attack runs.
        sightAtt = false;
        if (hurt == false && chet == false && sk1 == false && sk2 == false && sk3 == false)
        {
            Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
            sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
        }
        // Attackk runs on every frame the line hits, so the quarter-speed lunge is reapplied
        // continuously. Losing sight drops att at once rather than through attTimer.
        if (sightAtt == true)
        {
            Attackk();
        }
        else
        {
            att = false;
        }
        if (sk1 == true)
        {
            speed = 0;
            jumpHigh = 0;
            demSkil1 += Time.deltaTime;
            if (demSkil1 > 2)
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
        // Here skill 2 also freezes speed and jumpHigh for its 1-second window.
        if (sk2 == true)
        {
            speed = 0;
            jumpHigh = 0;
            demSkil2 += Time.deltaTime;
            if (demSkil2 > 1)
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
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 1)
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
        // Damage is applied per frame against HealthEne. Whichever phase ends first clears hurt
        // and die for both.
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
    IEnumerator XOOay1()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(-3, 3, 1);
    }
    IEnumerator XOOay2()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(3, 3, 1);
    }
    void Aniim()
    {
        // Set before Update recomputes ground, so the Animator sees the previous frame's value.
        myanim.SetBool("ground", ground);
        myanim.SetBool("att", att);
        myanim.SetBool("skil1", sk1);
        myanim.SetBool("skil2", sk2);
        myanim.SetBool("skil3", sk3);
        myanim.SetBool("hurt", hurt);
        myanim.SetBool("die", die);
        myanim.SetBool("chet", chet);
    }
    
    void Movve()
    {
       
        // k is 1 to 149. Values 1 to 10 walk toward the facing side, about 4 times a second at 60
        // fps (10/149 × 60). Values 11 to 14 stop if grounded, 80 jumps, and 20, 30 and 40 try
        // skills 1, 2 and 3. Any other value leaves velocity unchanged, so a walk continues until
        // a later roll changes it.
        int k = UnityEngine.Random.Range(1, 150);
        
        
        if(hurt == false)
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
            // Velocity is zeroed even when Skill1 then declines because the fighter is not
            // grounded or another skill is active.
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
    /// Here the second branch ignores ground. From the ground both branches run, setting vy twice
    /// and marking doubleJump at once. The air jump returns only if a later Update still finds
    /// ground and clears the flag.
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
    //att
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
    //skillll
    public void Skill1()
    {
        // Same gate as the player version. Movve has already required t1 >= max1 before calling.
        if (ground == true && hurt == false && sk3 == false && sk2 == false)
        {
            ce.gameObject.GetComponent<AudioSource>().Play();
            t1 = 0;
            sk1 = true;
            StartCoroutine(SKK1());
        }

    }
    IEnumerator SKK1()
    {
        // Dash: 0.3 s after the start, x velocity becomes 40 toward the facing side and y is
        // zeroed.
        yield return new WaitForSeconds(0.3f);
        if (transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(40, 0);
        }
        else
        {
            mybody.velocity = new Vector2(-40, 0);
        }
    }
    public void Skill2()
    {
        if (ground == true && hurt == false && sk3 == false && sk1 == false)
        {
            ce.gameObject.GetComponent<AudioSource>().Play();
            t2 = 0;
            sk2 = true;
            StartCoroutine(SKK2());
        }

    }
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(0.2f);
        // Skipped if the fighter was hurt or knocked down during the 0.2 s delay.
        if (hurt == false && die == false)
        {
            GameObject BanC;
            BanC = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity);
            if (transform.localScale.x < 0)
            {
                BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
            }
        }

    }
    public void Skill3()
    {
        if (ground == true && hurt == false && sk1 == false && sk2 == false)
        {
            ban.gameObject.GetComponent<AudioSource>().Play();
            t3 = 0;
            sk3 = true;
            StartCoroutine(SKK3());
        }

    }
    IEnumerator SKK3()
    {
        yield return new WaitForSeconds(0.2f);
        if (hurt == false && die == false)
        {
            GameObject BanC;
            // Only x follows the fighter. y and z come from the skil3 prefab.
            BanC = Instantiate(skil3, new Vector3(ce.transform.position.x, skil3.transform.position.y, skil3.transform.position.z), Quaternion.identity);
            if (transform.localScale.x < 0)
            {
                BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
            }
        }

    }
    void OnTriggerEnter2D(Collider2D col)
    {
        // danh, giu and bay start hurt1, while cau, box and kik start hurt2. Only danh plays this
        // object's sound.
        if (col.tag == "danh")
        {
            GetComponent<AudioSource>().Play();
            hurt = true;
            hurt1 = true;
            // k is 1 to 8, so a knockdown with a launch happens 1 time in 8. Otherwise the fighter
            // gets a half-speed push away from the hitter with vertical velocity zeroed.
            int k = UnityEngine.Random.Range(1, 9);
            if (k == 1)
            {

                die = true;
                // With speed 10 and jumpHigh 12, a hit from the left gives (10, 12). During a
                // skill both are 0, so the launch is (0, 0).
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
            int k = UnityEngine.Random.Range(1, 9);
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
        // box knocks down but leaves velocity unchanged.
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
    /// Repeats on each physics step while the overlap lasts. cau re-rolls its 1-in-8 chance every
    /// step, so 10 steps knock down with probability 1 − (7/8)^10 ≈ 74%.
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
            // len lifts with a quarter of jumpHigh, for example 3 when jumpHigh is 12.
            mybody.velocity = new Vector2(0, jumpHigh / 4);
        }
        if (col.tag == "cau")
        {
            hurt = true;
            hurt2 = true;
            int k = UnityEngine.Random.Range(1, 9);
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
