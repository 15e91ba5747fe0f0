/*
 * Runs a computer-driven fighter. Each Update re-finds the object tagged "ene" and advances the
 * skill timers and the start delay demm. It pushes flags to the Animator, lets Movve roll random
 * moves once demm passes 3, and turns to face the target after a half-second delay. It also
 * attacks when a linecast from stat to attt hits mas, then runs the skill and hurt timers. The
 * trigger callbacks only set flags and velocities, and Update turns those flags into health calls
 * through the static HealthPla and into timed recovery.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItachiP : MonoBehaviour
{

	private Rigidbody2D mybody;
	private Animator myanim;

	/// <summary>
	/// Object tagged "ene", fetched again every frame. Update compares its x with this one's to
	/// pick a facing.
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
	public Transform cc;

	public GameObject skil1; 
	public GameObject skil2;

	public bool sk1;
	public bool sk2;
	public bool sk3;

	public float demSkil1;
	public float demSkil2;
	public float demSkil3;

	/// <summary>
	/// Seconds since each skill last started. Movve may pick a skill only once its timer reaches
	/// max1, max2 or max3, and the skill method resets it to 0.
	/// </summary>
	public float t1;
	public float t2;
	public float t3;

	public float max1;
	public float max2;
	public float max3;

	/// <summary>
	/// hurt blocks movement and skill starts. hurt1 and hurt2 choose which HealthPla call runs
	/// every frame until ht1 passes hu1 or ht2 passes hu2.
	/// </summary>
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
	/// Counts up only while below 3, so Movve stays off for roughly the first three seconds after
	/// Start.
	/// </summary>
	public float demm;


	public Transform stat;
	public Transform attt;
	public bool sightAtt;

	public LayerMask mas;


    void Start()
	{
		demm = 0;
        plaa = GameObject.FindGameObjectWithTag("ene");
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
		plaa = GameObject.FindGameObjectWithTag("ene");
		if(demm < 3)
		{
			demm += Time.deltaTime;
		} 
		t1 += Time.deltaTime; 
		t2 += Time.deltaTime; 
		t3 += Time.deltaTime;

		Aniim();

		// Once set, chet is never cleared in this class, so Movve and the attack linecast stay off
		// from then on.
		if(HealthPla.Mau <= 0)
		{
			chet = true;
		} 

		if (!hurt && demm > 3 && !chet && !die && !sk1 && !sk2)
		{
			Movve();
		} 

		// Grounded means a circle of radius 0.1 at ce overlaps a collider on layers las.
		ground = Physics2D.OverlapCircle(ce.transform.position, 0.1f, las); 

		// A new coroutine starts every frame. Each waits 0.5 s before setting the scale, so
		// turning lags the target by half a second and is skipped while sk2 runs.
		if(transform.position.x > plaa.transform.position.x)
		{
			StartCoroutine(XOOay1());
		}else
		{
			StartCoroutine(XOOay2());
		}

		if(ground)
        {
			doubleJump = false;
        }

		// sightAtt is only looked for here, so it stays cleared while dead, hurt or during any
		// skill.
		sightAtt = false;
		if(!hurt && !chet && !sk1 && !sk2 && !sk3)
		{
			Debug.DrawLine(stat.transform.position, attt.transform.position, Color.red);
			sightAtt = Physics2D.Linecast(stat.transform.position, attt.transform.position, mas);
		} 

		// Attackk runs every frame the line hits. Otherwise att is dropped, which ends the attack
		// animation.
		if(sightAtt && !sk2)
		{
			Attackk();
		}else
		{
			att = false;
		}

		// sk1 lasts just over 1 s and then clears itself.
		if(sk1)
		{
			demSkil1 += Time.deltaTime;
			if(demSkil1 > 1)
			{
				demSkil1 = 0;
				sk1 = false;
			}
		}else
		{
            demSkil1 = 0;
		}

		// For 1.5 s speed and jumpHigh are held at 0. Afterwards they are set to the fixed values
		// 10 and 12, not to whatever they were before.
		if(sk2)
		{
			speed = 0;
			jumpHigh = 0;
			demSkil2 += Time.deltaTime;
			if(demSkil2 > 1.5f)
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

		// Random.Range(1, 20) gives 1 to 19, so about 1 frame in 19 calls Attackk. sk3 ends after
		// 10 s.
		if(sk3)
		{
			speed = 5;
			jumpHigh = 0;
			int k = Random.Range(1, 20);
			if(k == 3)
			{
				Attackk();
			}
			demSkil3 += Time.deltaTime;
			if(demSkil3 > 10)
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


		// HealthPla.TruMau is called on every frame while hurt1 holds. Once more than hu1 seconds
		// pass, hurt1, hurt and die are cleared together.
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

	IEnumerator XOOay1()
    {
		yield return new WaitForSeconds(.5f);
		if(!sk2)
        {
			transform.localScale = new Vector3(-3, 3, 1);
		}
    }

	IEnumerator XOOay2()
	{
		yield return new WaitForSeconds(.5f);
		if(!sk2)
		{
			transform.localScale = new Vector3(3, 3, 1);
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

	void Movve()
    {
		// Integer Random.Range excludes the upper bound, so k is 1 to 149. That gives about 10
		// in 149 frames walking forward and 4 in 149 stopping when grounded. Each of the values
		// 20, 30, 40 and 80 has a 1 in 149 chance per frame.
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
			// Velocity is zeroed even when Skill1 then refuses, because Skill1 checks ground and
			// sk2 itself.
			if(k == 20 && t1 >= max1)
			{
				mybody.velocity = new Vector2(0, mybody.velocity.y);
				Skill1();
			}
			if(k== 30 && t2 >= max2)
			{
				Skill2();
			}
			if(k == 40 && t3 >= max3)
			{
				mybody.velocity = new Vector2(0, mybody.velocity.y);
				Skill3();
			}
		}		
	}

	/// <summary>
	/// The second branch fires whenever doubleJump is false, grounded or not. Update clears
	/// doubleJump again on ground.
	/// </summary>
	public void Jumpp()
	{
		if(ground)
        {
			mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);	
		}
		if (!doubleJump)
        {
			mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh);
			doubleJump = true;
		}
	}

	public void Attackk()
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
			cc.gameObject.GetComponent<AudioSource>().Play();
			t1 = 0;
			sk1 = true;
			StartCoroutine(SKK1());
		} 
    }

	/// <summary>
	/// After 0.3 s, unless die is set, this spawns skil1 at ban, keeping the prefab's z. It sends
	/// the projectile at 25 units per second the way this object faces, mirroring it when facing
	/// left.
	/// </summary>
	IEnumerator SKK1()
    {
		yield return new WaitForSeconds(.3f);
		if(!die)
		{
			GameObject BanC = Instantiate(skil1, new Vector3(ban.transform.position.x, ban.transform.position.y, skil1.transform.position.z), Quaternion.identity);

			if (transform.localScale.x > 0)
			{
				BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(25, 0);
			}
			else
			{
				BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
				BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-25, 0);
			}
		}
	} 

	/// <summary>
	/// Two separate checks. The normal start needs no hurt, sk1 or sk3. While sk3 runs, it instead
	/// spawns skil2 at cc's x with the prefab's y and z and resets t2, without setting sk2.
	/// </summary>
	public void Skill2()
    {
		if (!hurt && !sk1 && !sk3)
		{
			ban.gameObject.GetComponent<AudioSource>().Play();
			t2 = 0;
			sk2 = true;
			StartCoroutine(SKK2());
		}

		if (sk3)
        {
			t2 = 0;
			ce.GetComponent<AudioSource>().Play();
			Instantiate(skil2, new Vector3(cc.transform.position.x, skil2.transform.position.y, skil2.transform.position.z), Quaternion.identity);
		}
	} 

	/// <summary>
	/// After 0.4 s this dashes at 30 units per second in the facing direction and zeroes vertical
	/// speed.
	/// </summary>
	IEnumerator SKK2()
    {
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
	/// This only raises the flag. Update's sk3 block supplies the slow walk, random attacks and the
	/// 10 s end.
	/// </summary>
	public void Skill3()
	{
        if (ground && !hurt && !sk1 && !sk2)
        {
			t3 = 0;
			sk3 = true;
        }
	}


	/// <summary>
	/// danh, giu and bay set hurt1, while cau, box and kik set hurt2. For danh and cau,
	/// Random.Range(1, 9) gives 1 to 8, so k == 1 (1 in 8) sets die and throws the body away from
	/// the collider at speed and jumpHigh. Otherwise it pushes away at half speed with no lift.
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
	/// This runs again on each physics step while overlapping, so cau re-rolls its 1 in 8 knockdown
	/// every step. len sets die and lifts the body at a quarter of jumpHigh.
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
}
