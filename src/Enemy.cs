/*
 * Drives a ground fighter that turns to face the object tagged "pla", lunges toward it and reacts
 * to tagged trigger hits. Update runs each frame in this order: it refreshes the target, starts a
 * delayed turn, runs down the attack and hurt timers, then sets walking velocity only when no hit
 * state is on. Attackk fires on a repeating invoke set up in Start and raises att, which Update
 * clears after MaxAttTimer seconds. The trigger handlers set hurt, die and a knockback velocity
 * from the collider's tag, and Aniim copies the flags into the Animator each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour {
    public float speed;
    public bool di;
    Rigidbody2D mybody;
    Animator myanim;
    /// <summary>
    /// These are magnitudes for the facing scale. The turn coroutines apply +ScaleX or -ScaleX, and
    /// the sign of localScale.x then decides the sign of every walking and lunge velocity.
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
    /// Counts the seconds att has been on. Update clears att once this passes MaxAttTimer.
    /// </summary>
    public float attTimer;
    public float MaxAttTimer;

    /// <summary>
    /// hu is how many seconds a hurt state lasts. ht1 counts up toward it while hurt is set and is
    /// reset when the state ends.
    /// </summary>
    public float hu;
    float ht1;
    // Use this for initialization
    void Start () {
        // The integer overload of Random.Range excludes the upper bound, so speed is 7, 8, 9 or
        // 10.
        speed=Random.Range(7, 11);
        ground = true;
        mybody = GetComponent<Rigidbody2D>();
        myanim = GetComponent<Animator>();
        plaa = GameObject.FindGameObjectWithTag("pla");
        // The repeat interval is drawn once here, so each enemy lunges at its own fixed rhythm,
        // starting at 0.5 s.
        InvokeRepeating("Attackk", 0.5f, Random.Range(0f, 2f));
    }
	
	// Update is called once per frame
	void Update () {
        plaa = GameObject.FindGameObjectWithTag("pla");
        Destroy(gameObject, 7);
        Aniim();
        // A new turn coroutine starts every frame, and each one sets the scale 0.5 s later. The
        // facing therefore follows the player's side with half a second of lag.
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
            // Example: with MaxAttTimer 0.4, att stays on until the first frame past 0.4 s. The
            // timer then returns to 0 for the next lunge.
            if (attTimer > MaxAttTimer)
            {
                attTimer = 0f;
                att = false;
            }
        }
        if (hurt)
        {
            ht1 += Time.deltaTime;
            // Leaving the hurt state also clears die, so a knock-down ends when hu runs out.
            // Walking can resume on the next frame if di is set.
            if (ht1 > hu)
            {
                die = false;
                ht1 = 0;
                hurt = false;
            }
        }
        // Walks only while no hit state is active, toward the side the scale faces.
        if (!die && !chet  && !hurt && di)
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
    /// The parameter names must match the Animator controller. speed is sent as an absolute value,
    /// so walking left and walking right drive the same parameter.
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
    /// Called by the repeating invoke. It pushes along the current facing and keeps the vertical
    /// velocity; no hit flag is checked here.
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
    /// <summary>
    /// Turns to face left (negative x scale) after half a second. XOay1 is the mirror and faces
    /// right.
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
    /// Each tag is tested in turn with no else, so a collider matches the one branch for its tag.
    /// Knockback x is positive when this object is right of the collider, which pushes it away.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        // For "danh" hits, k runs from 1 to 8, so about one hit in eight knocks down with a launch
        // and the rest only push back.
        if (col.tag=="danh"){
            GetComponent<AudioSource>().Play();
            hurt = true;
            {
            int k=Random.Range(1, 9);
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
        // A "giu" hit only sets hurt and leaves velocity unchanged.
        if (col.tag == "giu")
        {
            hurt = true;
        }
        if (col.tag == "cau")
        {
            
            hurt = true;
            {
                // This uses the same one-in-eight roll as "danh". Here the launch uses this
                // object's speed (7 to 10), and the push back is half of speed, e.g. 4 when speed
                // is 8.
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
                        mybody.velocity = new Vector2(speed/2, 0);
                    }
                    else
                    {
                        mybody.velocity = new Vector2(-speed/2, 0);
                    }
                }
            }
        }
        // A "box" hit knocks down in place, with no change to velocity.
        if (col.tag == "box")
        {
            hurt = true;
            die = true;
        }
        // A "bay" hit always knocks down and launches at (±10, 10).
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
        // A "kik" hit launches a little higher than "bay", at (±10, 12).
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
    /// This runs on each physics step while the overlap lasts. "box" and "giu" set hurt again as
    /// soon as the timer clears it. "cau" rerolls every step, so a long overlap very likely ends in
    /// a knock-down.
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
        // A "len" overlap holds the knock-down and sets a steady upward velocity of 3, with no
        // sideways motion.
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
