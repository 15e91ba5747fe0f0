using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Guy : MonoBehaviour
{
    private Rigidbody2D mybody;
    private Animator myanim;
    public float speed; //khai báo vận tốc
    public float jumpHigh; //khai vào lực nhảy
    private bool R;
    private bool L;
    public bool ground; // khai báo ground để xét điều kiện nếu có tiếp đất thì bỏ nhảy 2
    public bool doubleJump; // xét nhảy 2 lần
    public Transform ce; // lấy tọa độ của chân nhân vật
    public LayerMask las; // lấy lớp mặt đất
    public bool att; // đánh
    public float attTimer; // thời gian đánh
    public float MaxAttTimer; // thời gian chờ đánh
    public Transform ban; // vị trí bắn
    public Transform ban1; // vị trí bắn
    public Transform ban2; // vị trí bắn
    public GameObject skil1; // trụ
    public GameObject skil2; // cầu
    public bool sk1; // biến nhấn skill 1
    public bool sk2; // biến nhấn skill 2
    public bool sk3; // biến nhấn skill 3
    public float demSkil1; // biến đếm skill 1
    public float demSkil2; // biến đếm skill 2
    public float demSkil3; // biến đếm skill 3
    public float t1; // time cool down 1
    public float t2; // time cool down 2
    public float t3; // time cool down 3
    public float max1; // thời gian chồng
    public float max2; // thời gian chồng
    public float max3; // thời gian chồng
    public bool hurt; // biến check bị thương
    public bool hurt1; // biến check bị thương
    public bool hurt2; // biến check bị thương
    public float hu1; // thời gian đứng yên
    public float hu2; // thời gian đứng yên
    private float ht1; // demtg đứng
    private float ht2; // demtg đứng
    public bool die; // biến bị trúng đứng yên
    public bool chet; // biến chết
    public float Mau, mauMax;
    public bool dinh;
    // Start is called before the first frame update

    void Start()
    {
        // lấy máu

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
        // Death is read from the static HealthPla.Mau, not from this object's Mau field. The test
        // is strictly below zero, so a value of exactly 0 does not set chet, and nothing in this
        // class ever clears it.
        if (HealthPla.Mau < 0) {
            chet = true;
        }
       
       
        // The animator is fed before ground is refreshed below, so its "ground" value lags the
        // physics check by one frame.
        Aniim();
       // Grounded means any collider on the las layers lies within a 0.1 unit radius of the ce
       // point. ce.GetComponent<Transform>() is simply ce itself.
       ground = Physics2D.OverlapCircle(ce.GetComponent<Transform>().position, 0.1f, las); 

        // bắt đầu di chuyển
        if (!hurt && !dinh &&!die) { 
        if (L) // nếu truy cập biến L ( bấm nút sang trái)
        {
            mybody.velocity = new Vector2(-speed, mybody.velocity.y); // di chuyển sang bên trái

        }
        // R is applied after L, so if both flags are set in the same frame, moving right wins.
        if (R) { // nếu truy cập biến R ( bấm nút sang phải)
            mybody.velocity = new Vector2(speed, mybody.velocity.y); // di chuyển sang bên phải
        }
        }

       // Landing re-arms the one air jump on every grounded frame.
       if (ground) {
        doubleJump = false;
        }
        // xét điều kiên cho đánh
        if (att)
        {
            attTimer += Time.deltaTime; // nếu đánh thì đếm thời gian tăng dần
            // The attack state lasts until attTimer passes MaxAttTimer, then resets, so each
            // attack runs for just over MaxAttTimer seconds.
            if (attTimer > MaxAttTimer) // hết thời gian đánh thì dừng
            {
                attTimer = 0; // gán time quay về 0
                att = false; // dừng đánh


            }
        }
        // time hero full
        if (sk1)
        {
            // Skill 1 roots the player by zeroing speed and jumpHigh. After 1 second both are set
            // to the fixed values 10 and 12, whatever was set in the inspector.
            speed = 0;
            jumpHigh = 0;
            demSkil1 += Time.deltaTime;
            if (demSkil1 > 1)
            {
                speed = 10;
                jumpHigh = 12;
                demSkil1 = 0;
                sk1 = false;
            }
        }
        else { demSkil1 = 0; }

        if (sk2)
        {
            // Same lock as skill 1, but for 2.5 seconds, which covers the whole volley started by
            // SKK2 (last shot at 0.3 + 17 * 0.1 = 2.0 s).
            speed = 0;
            jumpHigh = 0;
            demSkil2 += Time.deltaTime;
            if (demSkil2 > 2.5f)
            {
                speed = 10;
                jumpHigh = 12;
                demSkil2 = 0;
                sk2 = false;
            }
        }
        else { demSkil2 = 0; }

        // Skill 3 only holds its flag for 0.7 seconds and does not zero speed, so held direction
        // input still overrides the dash velocity.
        if (sk3)
        {
           
            demSkil3 += Time.deltaTime;
            if (demSkil3 > 0.7f)
            {
              
                demSkil3 = 0;
                sk3 = false;
            }
        }
        else { demSkil3 = 0; }

        // TruMau runs once per frame while hurt1 is set, so the total drained depends on how many
        // frames fit in hu1 seconds. ht1 is not reset on a repeated hit, so the stun ends hu1
        // seconds after the first one.
        if (hurt1) {
            HealthPla.TruMau();
            ht1 += Time.deltaTime;
            if (ht1 > hu1) {
                // Clearing a stun also clears die, so a knockdown always ends with its hurt timer.
                die = false;
                ht1 = 0;
                hurt = false;
                hurt1 = false;
            }
        }
        if (hurt2) {
            // Same as above with TruNhiuMau and hu2. A stay trigger that keeps setting hurt2 keeps
            // the drain running past hu2.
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
    // lấy sự kiện hoạt hình
    private void Aniim()
    {
        // These names must match the Animator controller's parameters exactly. A mismatch only
        // logs a warning, and the animation does not change.
        myanim.SetBool("ground", ground);
        myanim.SetBool("att", att);
        myanim.SetBool("skil1",sk1);
        myanim.SetBool("skil2",sk2);
        myanim.SetBool("skil3",sk3);
        myanim.SetBool("hurt",hurt);
        myanim.SetBool("die",die);
        myanim.SetBool("chet",chet);


        // Only the magnitude is passed, so facing comes from localScale, not from the speed
        // parameter.
        myanim.SetFloat("speed",Mathf.Abs( mybody.velocity.x)); // gắn sự kiện di chuyển của nhân vật lên vận tốc ( chec vận tốc >0 là play)
    }

    /// <summary>
    /// The sign of localScale.x is the facing that ATTACKK, SKK2 and SKK3 read. Left() does not
    /// clear R, so Thooi is what ends movement.
    /// </summary>
    public void Left() {
        // khi sang trái, bấm nút bên trái
        transform.localScale = new Vector3(-3.5f, 3.5f, 1); // lật trục x sang bên trái
        L = true; // gán L là bấm sang trái

    }

    public void Right()
    {
        // khi sang phải, bấm nút bên phải
        transform.localScale = new Vector3(3.5f, 3.5f, 1); // lật trục x sang bên phải
        R = true; // gán R là bấm sang phải
    }

    /// <summary>
    /// Only x velocity is zeroed, so a jump or fall keeps its vertical speed.
    /// </summary>
    public void Thooi() { // ngừng di chuyển, khi bỏ tay ra
        R = false; // ngừng di chuyển sang phải
        L = false; // ngừng di chuyển sang trái
        mybody.velocity = new Vector2(0, mybody.velocity.y); // ngừng gán vận tốc
    
    }

    /// <summary>
    /// The two branches are exclusive within one call. Walking off a ledge also leaves the single
    /// air jump available.
    /// </summary>
    public void JuMp() { // hàm nhảy
        // nếu chạm ground thì bình thường
        if (ground) // khi truy cập biến ground( biến xét nếu lấy tọa độ, chạm vào ground, thì biến ground gán là đúng )
        {
            mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh); // thực hiện nhảy

        }
            if (!ground && !doubleJump) // khi chưa gặp ground, thì biến ground vẫn sai, ở đây doubleJump cũng vẫn sai
            {
                mybody.velocity = new Vector2(mybody.velocity.x, jumpHigh); // nhảy
                doubleJump = true; // setup nhảy 2

            }
    }

    public void ATTACKK() { // hàm tấn công
        att = true; // khi truy cập biến att( biến xét nếu tấn công ) để gán bằng lệnh đúng
        if (transform.localScale.x > 0)// kiểm tra nhân vật quay trái hay phải ( xét trục x nếu >0 tứ là sang phải, <0 là sang trái)
        {
            // The lunge uses the current speed, e.g. 10 / 4 = 2.5. During skills 1 and 2 speed is
            // 0, so there is no lunge.
            mybody.velocity = new Vector2(speed / 4, mybody.velocity.y); // thực hiện đánh di chuyển sang phải
        }
        else
        {
            mybody.velocity = new Vector2(-speed /4, mybody.velocity.y); // thực hiện đánh di chuyển sang trái
        }
    }

    public void Skill1() // skill 1 sinh trụ tại nhân vật
    {
        // Skill 1 is blocked while skill 2 runs, but not during skill 3 or a second press of
        // itself.
        if (ground && !hurt && !sk2  ) {
            // The sound comes from the AudioSource on ban. If that object has none, GetComponent
            // returns null and Play throws.
            ban.gameObject.GetComponent<AudioSource>().Play();
          
            t1 = 0;

            sk1 = true; // gán skill 1 xác định def là true
            StartCoroutine(SKK1());
        }
    }
    /// <summary>
    /// The pillar spawns after 0.3 s at the player's x at that moment, but at the prefab's own y
    /// and z.
    /// </summary>
    IEnumerator SKK1() {
        yield return new WaitForSeconds(0.3f);
        Instantiate(skil1, new Vector3(transform.position.x, skil1.transform.position.y, skil1.transform.position.z), Quaternion.identity); // sinh ra tại nhân vật

    }

    public void Skill2() // skill 2 bắn loạt cầu
    {
        if (ground && !hurt && !sk1 && !sk3 )
        {
            // The skill 2 sound plays from the ground-check object ce, which therefore needs an
            // AudioSource.
            ce.gameObject.GetComponent<AudioSource>().Play();
            
            t2 = 0;
            sk2 = true;
            StartCoroutine(SKK2());
        }
    }
    /// <summary>
    /// Fires 18 projectiles, one every 0.1 s after a 0.3 s wind-up, cycling through ban, ban1 and
    /// ban2 six times. Facing is checked per shot, so turning mid-volley turns the later shots.
    /// </summary>
    IEnumerator SKK2()
    {
        yield return new WaitForSeconds(0.3f);
        // z comes from the prefab, so the shot keeps the prefab's depth rather than the muzzle's.
        GameObject BanC = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity); // dùng gameobject để gán vị trí bắn cho banc
        if (transform.localScale.x > 0) {
            BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10); // bắn banc ( vị trí bắn)
        }
        else
        {
            // Left-facing shots mirror the sprite by negating x scale. z scale is forced to 1. The
            // velocity is mirrored to (-20, -10), keeping the same downward slant.
            BanC.transform.localScale = new Vector3(-BanC.transform.localScale.x, BanC.transform.localScale.y, 1);
            BanC.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC1 = Instantiate(skil2, new Vector3(ban1.transform.position.x, ban1.transform.position.y, skil2.transform.position.z), Quaternion.identity); // dùng gameobject để gán vị trí bắn cho banc
        if (transform.localScale.x > 0)
        {
            BanC1.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10); // bắn banc ( vị trí bắn)
        }
        else
        {
            BanC1.transform.localScale = new Vector3(-BanC1.transform.localScale.x, BanC1.transform.localScale.y, 1);
            BanC1.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC2 = Instantiate(skil2, new Vector3(ban2.transform.position.x, ban2.transform.position.y, skil2.transform.position.z), Quaternion.identity); // dùng gameobject để gán vị trí bắn cho banc
        if (transform.localScale.x > 0)
        {
            BanC2.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10); // bắn banc ( vị trí bắn)
        }
        else
        {
            BanC2.transform.localScale = new Vector3(-BanC2.transform.localScale.x, BanC2.transform.localScale.y, 1);
            BanC2.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC3 = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity); // dùng gameobject để gán vị trí bắn cho banc
        if (transform.localScale.x > 0)
        {
            BanC3.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10); // bắn banc ( vị trí bắn)
        }
        else
        {
            BanC3.transform.localScale = new Vector3(-BanC3.transform.localScale.x, BanC3.transform.localScale.y, 1);
            BanC3.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        
        yield return new WaitForSeconds(0.1f);
        GameObject BanC4 = Instantiate(skil2, new Vector3(ban1.transform.position.x, ban1.transform.position.y, skil2.transform.position.z), Quaternion.identity); // dùng gameobject để gán vị trí bắn cho banc
        if (transform.localScale.x > 0)
        {
            BanC4.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10); // bắn banc ( vị trí bắn)
        }
        else
        {
            BanC4.transform.localScale = new Vector3(-BanC4.transform.localScale.x, BanC4.transform.localScale.y, 1);
            BanC4.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC5 = Instantiate(skil2, new Vector3(ban2.transform.position.x, ban2.transform.position.y, skil2.transform.position.z), Quaternion.identity); // dùng gameobject để gán vị trí bắn cho banc
        if (transform.localScale.x > 0)
        {
            BanC5.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10); // bắn banc ( vị trí bắn)
        }
        else
        {
            BanC5.transform.localScale = new Vector3(-BanC5.transform.localScale.x, BanC5.transform.localScale.y, 1);
            BanC5.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC6 = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity); // dùng gameobject để gán vị trí bắn cho banc
        if (transform.localScale.x > 0)
        {
            BanC6.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10); // bắn banc ( vị trí bắn)
        }
        else
        {
            BanC6.transform.localScale = new Vector3(-BanC6.transform.localScale.x, BanC6.transform.localScale.y, 1);
            BanC6.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC7 = Instantiate(skil2, new Vector3(ban1.transform.position.x, ban1.transform.position.y, skil2.transform.position.z), Quaternion.identity); // dùng gameobject để gán vị trí bắn cho banc
        if (transform.localScale.x > 0)
        {
            BanC7.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10); // bắn banc ( vị trí bắn)
        }
        else
        {
            BanC7.transform.localScale = new Vector3(-BanC7.transform.localScale.x, BanC7.transform.localScale.y, 1);
            BanC7.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC8 = Instantiate(skil2, new Vector3(ban2.transform.position.x, ban2.transform.position.y, skil2.transform.position.z), Quaternion.identity); // dùng gameobject để gán vị trí bắn cho banc
        if (transform.localScale.x > 0)
        {
            BanC8.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10); // bắn banc ( vị trí bắn)
        }
        else
        {
            BanC8.transform.localScale = new Vector3(-BanC8.transform.localScale.x, BanC8.transform.localScale.y, 1);
            BanC8.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC9 = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity); // dùng gameobject để gán vị trí bắn cho banc
        if (transform.localScale.x > 0)
        {
            BanC9.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10); // bắn banc ( vị trí bắn)
        }
        else
        {
            BanC9.transform.localScale = new Vector3(-BanC9.transform.localScale.x, BanC9.transform.localScale.y, 1);
            BanC9.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC10 = Instantiate(skil2, new Vector3(ban1.transform.position.x, ban1.transform.position.y, skil2.transform.position.z), Quaternion.identity); // dùng gameobject để gán vị trí bắn cho banc
        if (transform.localScale.x > 0)
        {
            BanC10.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10); // bắn banc ( vị trí bắn)
        }
        else
        {
            BanC10.transform.localScale = new Vector3(-BanC10.transform.localScale.x, BanC10.transform.localScale.y, 1);
            BanC10.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC11 = Instantiate(skil2, new Vector3(ban2.transform.position.x, ban2.transform.position.y, skil2.transform.position.z), Quaternion.identity); // dùng gameobject để gán vị trí bắn cho banc
        if (transform.localScale.x > 0)
        {
            BanC11.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10); // bắn banc ( vị trí bắn)
        }
        else
        {
            BanC11.transform.localScale = new Vector3(-BanC11.transform.localScale.x, BanC11.transform.localScale.y, 1);
            BanC11.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC12 = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity); // dùng gameobject để gán vị trí bắn cho banc
        if (transform.localScale.x > 0)
        {
            BanC12.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10); // bắn banc ( vị trí bắn)
        }
        else
        {
            BanC12.transform.localScale = new Vector3(-BanC12.transform.localScale.x, BanC12.transform.localScale.y, 1);
            BanC12.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC13 = Instantiate(skil2, new Vector3(ban1.transform.position.x, ban1.transform.position.y, skil2.transform.position.z), Quaternion.identity); // dùng gameobject để gán vị trí bắn cho banc
        if (transform.localScale.x > 0)
        {
            BanC13.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10); // bắn banc ( vị trí bắn)
        }
        else
        {
            BanC13.transform.localScale = new Vector3(-BanC13.transform.localScale.x, BanC13.transform.localScale.y, 1);
            BanC13.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC14 = Instantiate(skil2, new Vector3(ban2.transform.position.x, ban2.transform.position.y, skil2.transform.position.z), Quaternion.identity); // dùng gameobject để gán vị trí bắn cho banc
        if (transform.localScale.x > 0)
        {
            BanC14.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10); // bắn banc ( vị trí bắn)
        }
        else
        {
            BanC14.transform.localScale = new Vector3(-BanC14.transform.localScale.x, BanC14.transform.localScale.y, 1);
            BanC14.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC15 = Instantiate(skil2, new Vector3(ban.transform.position.x, ban.transform.position.y, skil2.transform.position.z), Quaternion.identity); // dùng gameobject để gán vị trí bắn cho banc
        if (transform.localScale.x > 0)
        {
            BanC15.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10); // bắn banc ( vị trí bắn)
        }
        else
        {
            BanC15.transform.localScale = new Vector3(-BanC15.transform.localScale.x, BanC15.transform.localScale.y, 1);
            BanC15.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC16 = Instantiate(skil2, new Vector3(ban1.transform.position.x, ban1.transform.position.y, skil2.transform.position.z), Quaternion.identity); // dùng gameobject để gán vị trí bắn cho banc
        if (transform.localScale.x > 0)
        {
            BanC16.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10); // bắn banc ( vị trí bắn)
        }
        else
        {
            BanC16.transform.localScale = new Vector3(-BanC16.transform.localScale.x, BanC16.transform.localScale.y, 1);
            BanC16.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
        yield return new WaitForSeconds(0.1f);
        GameObject BanC17 = Instantiate(skil2, new Vector3(ban2.transform.position.x, ban2.transform.position.y, skil2.transform.position.z), Quaternion.identity); // dùng gameobject để gán vị trí bắn cho banc
        if (transform.localScale.x > 0)
        {
            BanC17.GetComponent<Rigidbody2D>().velocity = new Vector2(20, -10); // bắn banc ( vị trí bắn)
        }
        else
        {
            BanC17.transform.localScale = new Vector3(-BanC17.transform.localScale.x, BanC17.transform.localScale.y, 1);
            BanC17.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, -10);
        }
    }

    public void Skill3() // skill 3 lướt người theo hướng đang quay
    {
        if (ground && !hurt && !sk1 && !sk2)
        {
            t3 = 0;
            sk3 = true;
            StartCoroutine(SKK3());
        }
    }
    /// <summary>
    /// The dash starts 0.4 s into the 0.7 s skill window. It sets velocity outright to 50 units/s
    /// sideways and zero vertical, cancelling any jump speed.
    /// </summary>
    IEnumerator SKK3()
    {
        yield return new WaitForSeconds(0.4f);
        if (transform.localScale.x > 0)
        {
            mybody.velocity = new Vector2(50, 0);
        }
        else
        {
            mybody.velocity = new Vector2(-50, 0);
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "danh") {
            // Only "danh" plays this object's own AudioSource on being hit.
            GetComponent<AudioSource>().Play();
            hurt = true; // đã bị trúng đạng đứng yên lúc check hurt chết
            hurt1 = true;
            // Integer Random.Range excludes the upper bound, so k is 1 to 8 and a knockdown
            // happens on 1 hit in 8.
            int k = Random.Range(1, 9);
            if (k ==1) {
                die = true;
                // Knockback always pushes away from the hitter: if the player is to its right, the
                // push is to the right.
                if (transform.position.x> col.transform.position.x)
                {
                    // jumpHigh / 1 is just jumpHigh. Both terms use the current speed and
                    // jumpHigh, so a hit during skill 1 or 2 gives no push.
                    mybody.velocity = new Vector2(speed, jumpHigh/ 1);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, jumpHigh / 1);
                }
            }
            else if (transform.position.x > col.transform.position.x)
            {
                // A hit without knockdown gives a flat push at half speed, e.g. 10 / 2 = 5, with
                // vertical speed zeroed.
                mybody.velocity = new Vector2(speed / 2, 0); // bật lại
            }
            else { mybody.velocity = new Vector2(-speed / 2, 0); }
        }
        if (col.tag == "cau")
        {
            hurt = true; // đã bị trúng đạng đứng yên lúc check hurt chết
            hurt2 = true;
            int k = Random.Range(1, 9);
            if (k == 1)
            {
                die = true;
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed, jumpHigh / 1);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, jumpHigh / 1);
                }
            }
            else if (transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(speed / 2, 0); // bật lại
            }
            else { mybody.velocity = new Vector2(-speed / 2, 0); }
        }
        // "giu" only stuns and drains. It does not knock down or push.
        if (col.tag == "giu")
        {
            hurt = true; // đã bị trúng đạng đứng yên lúc check hurt chết
            hurt1 = true;
        }
        // "box" knocks down without moving the player.
        if (col.tag == "box")
        {
            hurt = true; // đã bị trúng đạng đứng yên lúc check hurt chết
            hurt2 = true;
            die = true;
        }
        // "bay" and "kik" always knock down, with no random roll. They differ only in which drain
        // runs.
        if (col.tag == "bay")
        {
            hurt = true; // đã bị trúng đạng đứng yên lúc check hurt chết
            hurt1 = true;
            die = true;
            if (transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(speed, jumpHigh / 1);
            }
            else
            {
                mybody.velocity = new Vector2(-speed, jumpHigh / 1);
            }
        }
        if (col.tag == "kik")
        {
            hurt = true; // đã bị trúng đạng đứng yên lúc check hurt chết
            hurt2 = true;
            die = true;
            if (transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(speed, jumpHigh / 1);
            }
            else
            {
                mybody.velocity = new Vector2(-speed, jumpHigh / 1);
            }
        }
    }
    /// <summary>
    /// Stay fires on every physics step while overlapping, so these tags keep the stun and drain
    /// active as long as contact lasts.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag =="box") {
            hurt = true; // đã bị trúng đạng đứng yên lúc check hurt chết
            hurt2 = true;
            die = true;
        }
        if (col.tag == "giu")
        {
            hurt = true; // đã bị trúng đạng đứng yên lúc check hurt chết
            hurt1 = true;
        }
        // "len" only acts while staying inside. It lifts the player straight up at jumpHigh / 4,
        // e.g. 12 / 4 = 3, on every step.
        if (col.tag == "len")
        {
            hurt = true; // đã bị trúng đạng đứng yên lúc check hurt chết
            hurt1 = true;
            die = true;
            mybody.velocity = new Vector2(0, jumpHigh/4);

        }
        // Unlike the enter handler, this rolls the 1-in-8 knockdown again on every physics step of
        // contact.
        if (col.tag == "cau")
        {
            hurt = true; // đã bị trúng đạng đứng yên lúc check hurt chết
            hurt2 = true;
            int k = Random.Range(1, 9);
            if (k == 1)
            {
                die = true;
                if (transform.position.x > col.transform.position.x)
                {
                    mybody.velocity = new Vector2(speed, jumpHigh / 1);
                }
                else
                {
                    mybody.velocity = new Vector2(-speed, jumpHigh / 1);
                }
            }
            else if (transform.position.x > col.transform.position.x)
            {
                mybody.velocity = new Vector2(speed / 2, 0); // bật lại
            }
            else { mybody.velocity = new Vector2(-speed / 2, 0); }
        }
    }

    /// <summary>
    /// This runs per contact, so a non-wall contact in the same step can overwrite dinh back to
    /// false. Touching a wall while grounded never pins.
    /// </summary>
    private void OnCollisionStay2D(Collision2D col)
    {
        if (col.gameObject.tag == "wall" && !ground )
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
        // Leaving a wall always releases the pin, even while still airborne.
        if (col.gameObject.tag == "wall")
        {
            dinh = false;
        }
    }
}
