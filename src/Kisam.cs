/*
 * Runs the button-driven player fighter. Control8 calls Left, Right, Thooi, JuMp, ATTACKK and the
 * Skill methods. Those set flags that Update turns into velocity, timed skill states and Animator
 * parameters. The trigger callbacks set hurt flags by tag, and Update then calls the static
 * HealthPla until the hurt timers run out. Wall contact while airborne sets dinh, which freezes
 * horizontal input.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Kisam : MonoBehaviour
{

	private Rigidbody2D mybody;
	private Animator myanim;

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

	public GameObject skil1; 
	public GameObject skil2;
	public GameObject skil3;

	public bool sk1;
	public bool sk2;
	public bool sk3;

	public float demSkil1;
	public float demSkil2;
	public float demSkil3;

	/// <summary>
	/// Seconds since each skill last started. Control8 shows a skill button once the matching timer
	/// reaches max1, max2 or max3.
	/// </summary>
	public float t1;
	public float t2;
	public float t3;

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
	/// True while touching a "wall" collider off the ground. It blocks the L and R movement in
	/// Update.
	/// </summary>
	public bool dinh;

    void Start()
	{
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
		t1 += Time.deltaTime;
		t2 += Time.deltaTime;
		t3 += Time.deltaTime;

		// chet turns on once HealthPla.Mau drops below zero, and nothing here clears it.
		if(HealthPla.Mau < 0)
		{
			chet = true;
		}

		Aniim();

		ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las);

		// L and R stay set until Thooi. If both are set, R wins because its velocity is written
		// last.
		if (!hurt && !dinh && !die)
        {
			if (L)
			{
				mybody.velocity = new Vector2(-speed, mybody.velocity.y);
			}
			if (R)
			{
				mybody.velocity = new Vector2(speed, mybody.velocity.y);
			}
		}

		if(ground)
        {
			doubleJump = false;
        }
		// An attack lasts MaxAttTimer seconds from its last ATTACKK call.
		if(att)
		{
			attTimer += Time.deltaTime;
			if(attTimer > MaxAttTimer)
			{
				attTimer = 0;
				att = false;
			}
		} 

		// With speed at 0, held L or R gives zero horizontal velocity for the 1 s. Afterwards
		// speed and jumpHigh become the fixed 10 and 12.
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
		}else
		{
			demSkil1 = 0;
		}

		// Same freeze as sk1, but for 3 s.
		if(sk2)
		{
			speed = 0;
			jumpHigh = 0;
			demSkil2 += Time.deltaTime;
			if(demSkil2 > 3)
			{
				speed = 10;
				jumpHigh = 12;
				demSkil2 = 0;
				sk2 = false;
			}
		}else
		{
			demSkil2 = 0;
		} 

		// For 4 s speed is 40, so holding L or R moves four times faster than the 10 restored
		// afterwards.
		if(sk3)
		{
			speed = 40;
			jumpHigh = 0;
			demSkil3 += Time.deltaTime;
			if(demSkil3 > 4)
			{
				speed = 10;
				jumpHigh = 12;
				demSkil3 = 0;
				sk3 = false;
			}
		} else 
        {
			demSkil3 = 0;
        }


		// TruMau is called every frame until ht1 exceeds hu1. Then die, hurt and hurt1 clear
		// together.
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
	/// The negative x scale mirrors the sprite. L stays true until Thooi, so Right after Left
	/// leaves both set.
	/// </summary>
	public void Left()
	{
		transform.localScale = new Vector3(-3.6f, 3.6f, 1);
		L = true;
	}

	public void Right()
	{
		transform.localScale = new Vector3(3.6f, 3.6f, 1);
		R = true;
	}

	/// <summary>
	/// This clears both directions at once and stops horizontal motion, keeping any vertical speed.
	/// </summary>
	public void Thooi()
	{
		R = false;
		L = false;
		mybody.velocity = new Vector2(0, mybody.velocity.y);
	}

	/// <summary>
	/// The second jump is only allowed in the air and once, until ground clears doubleJump in
	/// Update.
	/// </summary>
	public void JuMp()
	{
		if(ground)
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
	/// There is no check of hurt, skills or a cooldown here. It sets att and nudges forward at a
	/// quarter of speed.
	/// </summary>
	public void ATTACKK()
    {
		att = true;
		if(transform.localScale.x > 0)
        {
			mybody.velocity = new Vector2(speed/4, mybody.velocity.y);
		}else
        {
			mybody.velocity = new Vector2(-speed/4, mybody.velocity.y);
		}
    }

	public void Skill1()
    {
		if(ground && !hurt && !sk2)
        {
			ban.gameObject.GetComponent<AudioSource>().Play();
			t1 = 0;
			sk1 = true;
			StartCoroutine(SKK1());
		} 
    }

	/// <summary>
	/// After 0.4 s the projectile spawns at ban only if neither hurt nor die is set. It flies at 20
	/// units per second, mirrored when facing left.
	/// </summary>
	IEnumerator SKK1()
    {
		yield return new WaitForSeconds(.4f);
		if (!hurt && !die)
		{
			GameObject BanC = Instantiate(skil1, new Vector3(ban.transform.position.x, ban.transform.position.y, skil1.transform.position.z), Quaternion.identity);

			if (transform.localScale.x > 0)
			{
				BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(20, 0);
			}
			else
			{
				BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
				BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, 0);
			}
		}
	} 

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
	/// This spawns skil2 at the player's x with the prefab's own y and z. It is not cancelled by
	/// hurt.
	/// </summary>
	IEnumerator SKK2()
    {
		yield return new WaitForSeconds(.4f);
		Instantiate(skil2, new Vector3(transform.position.x, skil2.transform.position.y, skil2.transform.position.z), Quaternion.identity);
	} 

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
	/// skil3 appears at once at the prefab's stored position. After 0.4 s the body dashes at 30 in
	/// the facing direction with vertical speed zeroed.
	/// </summary>
	IEnumerator SKK3()
    {
		Instantiate(skil3, skil3.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(.4f);

		if(transform.localScale.x > 0)
        {
			mybody.velocity = new Vector2(30, 0);
        }
		else
        {
			mybody.velocity = new Vector2(-30, 0);
        }
	} 

	/// <summary>
	/// danh, giu and bay lead to TruMau, while cau, box and kik lead to TruNhiuMau. For danh and
	/// cau, k == 1 out of 1 to 8 sets die with a full knockback, and other rolls push away at half
	/// speed.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D col)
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
	/// This fires every physics step while overlapping, so box, giu and len keep the hurt timers
	/// re-armed, and cau re-rolls each step.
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
	/// Touching a non-wall collider, or touching the wall while grounded, clears dinh.
	/// </summary>
	private void OnCollisionStay2D(Collision2D col)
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
	private void OnCollisionExit2D(Collision2D col)
    {
		if(col.gameObject.tag == "wall")
        {
			dinh = false;
        }
    }

}
