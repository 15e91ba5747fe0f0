/*
 * Drives an enemy whose health is read and drained through HealthEne.Mau. That is a static member,
 * so every instance shares one value. Otherwise the flow matches Enen. Repeating invokes open
 * one-second walking windows and fire the "att" trigger, and Update turns toward the "pla" object,
 * drains health while hurt and ends hurt after hu seconds. Trigger hits set hurt, die and
 * knockback by tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NPCBos : MonoBehaviour {
    public float speed;
    public bool di;
    Rigidbody2D mybody;
    Animator myanim;
    public float ScaleX;
    public float ScaleY;
    public GameObject plaa;

    public bool die;
    public bool hurt;
    public bool chet;

    public float Mau;
    public float maumax;

    public float hu;
    float ht1;
    // Use this for initialization
    void Start()
    {
        Mau = maumax;
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
        plaa = GameObject.FindGameObjectWithTag("pla");
        // Both repeat intervals are drawn once. Walking windows repeat every 0–2 s, and attacks
        // every 2, 3 or 4 s (integer range).
        InvokeRepeating("Movee", 1f, Random.Range(0f, 2f));
        InvokeRepeating("Attackk", 1f, Random.Range(2, 5));
    }

    // Update is called once per frame
    void Update()
    {
        Aniim();
        plaa = GameObject.FindGameObjectWithTag("pla");
        if (plaa.transform.position.x > transform.position.x)
        {
            StartCoroutine(XOay1());
        }
        else
        {
            StartCoroutine(XOay());
        }
        // Because the value is static, any instance that drains it to zero makes every instance
        // set chet on its next frame.
        if (HealthEne.Mau <= 0)
        {
            chet = true;
            Destroy(gameObject, 1);
        }
        if (hurt)
        {
            // Drains 1.5 per second while hurt. Example: with hu = 2, one hurt spell costs about
            // 3.
            HealthEne.Mau -= 1.5f*Time.deltaTime;
            ht1 += Time.deltaTime;
            if (ht1 > hu)
            {
                // Clearing die here ends a knock-down together with the hurt state.
                die = false;
                ht1 = 0;
                hurt = false;
            }
        }
        if (!die && !chet && !hurt && di)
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
    }
    void Aniim()
    {
        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
        myanim.SetBool("hurt", hurt);
        myanim.SetBool("die", die);
        myanim.SetBool("chet", chet);
    }
    /// <summary>
    /// Sets di for about one second. Update walks only while di is on and no hit flag is set.
    /// </summary>
    void Movee()
    {
        di = true;
        StartCoroutine(thoi());
    }
    IEnumerator thoi()
    {
        yield return new WaitForSeconds(1f);
        di = false;
    }
    /// <summary>
    /// The trigger is skipped during any hit state, so attacks that fall due then are dropped, not
    /// queued.
    /// </summary>
    void Attackk()
    {
        if (!die && !chet && !hurt)
        {
            myanim.SetTrigger("att");
        }
    }
    /// <summary>
    /// Started every frame from Update, so the facing follows the player's side with a 0.5 s lag.
    /// XOay faces left and XOay1 faces right.
    /// </summary>
    IEnumerator XOay()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(-ScaleX, ScaleY, 1);
    }

    IEnumerator XOay1()
    {
        yield return new WaitForSeconds(0.5f);
        transform.localScale = new Vector3(ScaleX, ScaleY, 1);
    }

    /// <summary>
    /// Knockback x is positive when this object is right of the collider, which pushes it away.
    /// "danh" and "cau" roll k in 1..8. k = 1 knocks down with a launch, and any other value only
    /// pushes back: by 5 for "danh" and by speed / 2 for "cau".
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "danh")
        {
            GetComponent<AudioSource>().Play();
            hurt = true;
            {
                int k = Random.Range(1, 9);
                if (k == 1)
                {
                    die = true;
                    if (transform.position.x > col.transform.position.x)
                    {
                        mybody.velocity = new Vector2(10, 10);
                    }
                    else
                    {
                        mybody.velocity = new Vector2(-10, 10);
                    }

                }
                else
                {
                    if (transform.position.x > col.transform.position.x)
                    {
                        mybody.velocity = new Vector2(5, 0);
                    }
                    else
                    {
                        mybody.velocity = new Vector2(-5, 0);
                    }
                }
            }
        }
        if (col.tag == "giu")
        {
            hurt = true;
        }
        if (col.tag == "cau")
        {

            hurt = true;
            {
                int k = Random.Range(1, 9);
                if (k == 1)
                {
                    die = true;
                    if (transform.position.x > col.transform.position.x)
                    {
                        mybody.velocity = new Vector2(speed, 10);
                    }
                    else
                    {
                        mybody.velocity = new Vector2(-speed, 10);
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
        if (col.tag == "box")
        {
            hurt = true;
            die = true;
        }
        // "bay" and "kik" always knock down, launching at (±10, 10) and (±10, 12). "box" knocks
        // down in place.
        if (col.tag == "bay")
        {
            hurt = true;
            die = true;
            if (transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(10, 10);
            }
            else
            {
                mybody.velocity = new Vector2(-10, 10);
            }
        }
        if (col.tag == "kik")
        {
            hurt = true;
            die = true;
            if (transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(10, 12);
            }
            else
            {
                mybody.velocity = new Vector2(-10, 12);
            }
        }
    }

    /// <summary>
    /// Called each physics step while the overlap lasts. hurt keeps being set again, so the shared
    /// health keeps draining for the whole overlap.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "box")
        {
            hurt = true;
            die = true;
        }
        if (col.tag == "giu")
        {
            hurt = true;

        }
        // Holds the knock-down and lifts straight up at 3 while inside a "len" area.
        if (col.tag == "len")
        {
            hurt = true;
            die = true;
            mybody.velocity = new Vector2(0, 3);
        }
        if (col.tag == "cau")
        {
            hurt = true;
            // Rerolled every step, so a long "cau" overlap is very likely to reach k = 1.
            int k = Random.Range(1, 9);
            if (k == 1)
            {
                die = true;
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(10, 12);
                }
                else
                {
                    mybody.velocity = new Vector2(-10, 12);
                }

            }
            else
            {
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(5, 0);
                }
                else
                {
                    mybody.velocity = new Vector2(-5, 0);
                }
            }
        }
    }
}
