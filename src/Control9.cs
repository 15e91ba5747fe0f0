/*
 * Each frame hides Chan while the game is paused (Time.timeScale of 0) and shows it otherwise, and
 * shows b1, b2 and b3 only while the matching Guy timer t1, t2 or t3 has reached max1, max2 or
 * max3. The public c…, d…, e…, f…, g… and h… methods pass straight through to the Guy found in
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Control9 : MonoBehaviour {

    public Guy player;
    public GameObject b1;
    public GameObject b2;
    public GameObject b3;
    public GameObject Chan;
	void Start () {
        player = FindObjectOfType<Guy>();
	}

    void Update() {
        if (Time.timeScale == 0)
        {
            Chan.SetActive(false);
        }
        else
        {
            Chan.SetActive(true);
        }
        // Equality counts as ready: with max1 = 5, b1 is hidden at t1 = 4.9 and shown from t1 = 5
        // on.
        if (player.t1 >= player.max1)
        {
            b1.SetActive(true);
        }
        else
        {
            b1.SetActive(false);
        }

        if (player.t2 >= player.max2)
        {
            b2.SetActive(true);
        }
        else
        {
            b2.SetActive(false);
        }

        if (player.t3 >= player.max3)
        {
            b3.SetActive(true);
        }
        else
        {
            b3.SetActive(false);
        }
    }
    public void cLeft()
    {
        player.Left();
    }

    public void cRight()
    {
        player.Right();
    }

    public void cThoi()
    {
        player.Thooi();
    }

    public void dJumpp()
    {
        player.JuMp();
    }

    public void eAttackkkk()
    {
        player.ATTACKK();
    }

    public void fSkill1()
    {
        player.Skill1();
    }

    public void gSkill2()
    {
        player.Skill2();
    }

    public void hSkill3()
    {
        player.Skill3();
    }
}
