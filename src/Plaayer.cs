/*
 * Drives a fighter that turns toward the object tagged "ene", lunges at it on a repeating invoke
 * and reacts to tagged trigger hits, with the same flow as Enemy. Each frame, Update refreshes the
 * target and starts a delayed turn. It times out att after MaxAttTimer and hurt after hu, and
 * walks only while di is set and no hit flag is on. Trigger handlers pick hurt, die and a
 * knockback velocity from the collider's tag, and Aniim pushes the flags into the Animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Plaayer : MonoBehaviour {
    public float speed;
    public bool di;
    Rigidbody2D mybody;
    Animator myanim;
    /// <summary>
    /// The turn coroutines set localScale.x to +ScaleX or -ScaleX. Its sign is what Attackk and the
    /// walking code read as facing.
    /// </summary>
    public float ScaleX;
    public float ScaleY;
    public GameObject plaa;

    public bool ground;
    public bool die;
    public bool hurt;
    public bool chet;
    public bool att;
    /// <summary>
    /// Counts the seconds since att was raised and resets to 0 when it passes MaxAttTimer.
    /// </summary>
    public float attTimer;
    public float MaxAttTimer;

    /// <summary>
    /// hu is the hurt duration. ht1 adds up frame time while hurt and resets when the state ends.
    /// </summary>
    public float hu;
    float ht1;
	// Use this for initialization
	void Start () {
        // Integer overload, so speed is one of 7, 8, 9 or 10.
        speed = Random.Range(7, 11);
        ground = true;
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
        plaa = GameObject.FindGameObjectWithTag("ene");
        // The interval is drawn once per object in the range 0–2 s. The first lunge comes at 0.5
        // s.
        InvokeRepeating("Attackk", 0.5f, Random.Range(0f, 2f));
    }
	
	// Update is called once per frame
	void Update () {
        // Looked up every frame, so the target is whichever object currently carries the "ene"
        // tag.
        plaa = GameObject.FindGameObjectWithTag("ene");
        Destroy(gameObject, 7);
        Aniim();
        // Starts a new turn coroutine each frame. The scale changes half a second later, so
        // turning lags the target's side by 0.5 s.
        if (plaa.transform.position.x > transform.position.x)
        {
            StartCoroutine(XOay1());
        }
        else
        {
            StartCoroutine(XOay());
        }

        if (att)
        {
            attTimer += Time.deltaTime;
            // Example: with MaxAttTimer 0.5 at 60 fps, att stays on for about 31 frames before it
            // clears.
            if (attTimer > MaxAttTimer)
            {
                attTimer = 0f;
                att = false;
            }
        }
        if (hurt)
        {
            ht1 += Time.deltaTime;
            // Leaving hurt clears die too, so a knock-down lasts exactly as long as the hurt
            // state.
            if (ht1 > hu)
            {
                die = false;
                ht1 = 0;
                hurt = false;
            }
        }
        // Walks toward the side the scale faces, as in Enemy.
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
    /// Names must match the Animator's parameters. speed is sent as an absolute value.
    /// </summary>
    void Aniim()
    {
        myanim.SetBool("ground", ground);
        myanim.SetBool("att", att);
        myanim.SetFloat("speed", Mathf.Abs(mybody.velocity.x));
        myanim.SetBool("hurt", hurt);
        myanim.SetBool("die", die);
        myanim.SetBool("chet", chet);
    }
    void Movee()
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
    /// <summary>
    /// Sets att and pushes along the current facing, keeping the vertical velocity. Update clears
    /// att later.
    /// </summary>
    public void Attackk()
    {
        att = true;
        if (transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(speed, mybody.velocity.y);
        }
        else
        {
            mybody.velocity = new Vector2(-speed, mybody.velocity.y);
        }
    }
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
    /// Tags are tested one after another, and the x sign of each knockback points away from the
    /// collider. "danh" and "cau" roll k from 1 to 8, and only 1 knocks down with a launch. "bay"
    /// and "kik" always launch, at (±10, 10) and (±10, 12).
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
        // The "cau" launch x is speed (7 to 10), and its push back is speed / 2, e.g. 4.5 when
        // speed is 9.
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
        // Knocks down in place and leaves velocity as it was.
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
    /// Fires on every physics step of an overlap. hurt is set again as soon as the timer clears it,
    /// and "cau" rerolls each step.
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
        // A "len" area keeps the object knocked down and rising straight up at 3.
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
