/*
 * Runs an enemy with health that turns toward the object tagged "pla", walks in short bursts,
 * plays attacks and loses health while hurt. Start fills Mau from maumax and sets up two repeating
 * invokes. Movee opens a one-second walking window through di, and Attackk fires the "att"
 * Animator trigger when no hit state is on. Update turns the enemy, drains Mau while hurt, ends
 * hurt after hu seconds, and once Mau reaches zero sets chet and schedules destruction. Trigger
 * hits set hurt, die and knockback by tag, as in Enemy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enen : MonoBehaviour {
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

    /// <summary>
    /// Current health. It only goes down, at 2 per second while hurt.
    /// </summary>
    public float Mau;
    public float maumax;

    /// <summary>
    /// hu is how long a hurt state lasts in seconds. ht1 counts the time spent in it.
    /// </summary>
    public float hu;
    float ht1;
    // Use this for initialization
    void Start () {
        Mau = maumax;
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
        plaa = GameObject.FindGameObjectWithTag("pla");
        // The 0–2 s interval is drawn once per object, so each instance keeps its own walking
        // rhythm.
        InvokeRepeating("Movee", 1f, Random.Range(0f,2f));
        // The integer overload gives 2, 3 or 4 seconds between attack triggers.
        InvokeRepeating("Attackk", 1f, Random.Range(2, 5));
    }
	
	// Update is called once per frame
	void Update () {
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
        // Once Mau is at or below zero this runs on every later frame, so chet stays set. chet
        // blocks walking and attacks from then on.
        if (Mau <= 0)
        {
            chet = true;
            Destroy(gameObject, 1);
        }
        if (hurt)
        {
            // Health drains over time, not per hit. Example: a hurt spell of hu = 1 s costs about
            // 2 Mau, so maumax 10 lasts about five uninterrupted spells.
            Mau -= 2*Time.deltaTime;
            ht1 += Time.deltaTime;
            if (ht1 > hu)
            {
                // Leaving hurt also clears die, which ends any knock-down.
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
    /// <summary>
    /// There are no ground or att parameters here. Attacks go through the "att" trigger set in
    /// Attackk.
    /// </summary>
    void Aniim()
    {
        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
        myanim.SetBool("hurt", hurt);
        myanim.SetBool("die", die);
        myanim.SetBool("chet", chet);
    }
    /// <summary>
    /// Opens a walking window: di is true for about one second, then thoi clears it.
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
    /// Skipped while hurt, knocked down or defeated, so an attack that falls due during a hit is
    /// lost.
    /// </summary>
    void Attackk()
    {
        if (!die && !chet && !hurt) {
            myanim.SetTrigger("att");
       }
    }
    /// <summary>
    /// Update starts these every frame, and each applies its scale after 0.5 s. XOay faces left and
    /// XOay1 faces right.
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
    /// Knockback x is positive when this object is right of the collider. "danh" and "cau" roll k
    /// from 1 to 8, and only k = 1 knocks down with a launch. Any other roll only pushes back along
    /// the ground.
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
                        // The "cau" launch uses speed instead of a fixed 10, and its push back is
                        // half of speed.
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
        // "box" knocks down without moving. "bay" and "kik" knock down with launches of (±10, 10)
        // and (±10, 12).
        if (col.tag == "box")
        {
            hurt = true;
            die = true;
        }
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
    /// This runs each physics step during an overlap, so hurt is set again each step and Mau keeps
    /// draining. "cau" rerolls every step, so a long overlap is very likely to knock down.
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
        // A "len" overlap holds the knock-down and sets a steady upward velocity of 3.
        if (col.tag == "len")
        {
            hurt = true;
            die = true;
            mybody.velocity = new Vector2(0, 3);
        }
        if (col.tag == "cau")
        {
            hurt = true;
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
