/*
 * Each frame this hides Chan while Time.timeScale is 0 and shows b1, b2 and b3 only when the
 * matching timer on the Kakashii found at Start has reached its maximum. The public methods take
 * no arguments and each forwards one call to that player.
 */
using UnityEngine;
using UnityEngine.UI;

public class Control3 : MonoBehaviour {

    // Use this for initialization
    public Kakashii player;
    public GameObject b1;
    public GameObject b2;
    public GameObject b3;
    public GameObject Chan; 
    void Start() {

        // FindObjectOfType returns the first active Kakashii in the scene, or null if there is
        // none; Update and every forwarding method dereference player.
        player = FindObjectOfType<Kakashii>();

    }

    // Update is called once per frame
    void Update() {
        if (Time.timeScale == 0)
        {
            Chan.SetActive(false);
        }
        else
        {
            Chan.SetActive(true);
        }
        // The test includes equality: with max1 at 5, b1 becomes visible on the first frame t1 is
        // 5 or more and hides again once t1 is reset below it.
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
    //jump
    public void dJumpp()
    {
        player.JuMp();
    }

    //attack
    public void eAttackkkk()
    {
        player.ATTACKK();
    }

    //chieu 1

    public void fSkill1()
    {
        player.Skill1();
    }

    //chieu 2
    public void gSkill2()
    {
         
        player.Skill2();
        

    }
    public void hSkill3()
    {

        player.Skill3();
    }
}
