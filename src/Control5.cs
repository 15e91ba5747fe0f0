/*
 * Connects UI objects to the first DieDara found at start. Each frame it hides Chan while
 * Time.timeScale is 0, and it shows each of b1, b2 and b3 only while the matching t counter on the
 * player has reached its max. Its public methods forward to the player's movement, attack and
 * skill methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class Control5 : MonoBehaviour
{
    public DieDara player;
    public GameObject b1, b2, b3;
    public GameObject Chan;

    // Start is called before the first frame update
    void Start()
    {

        // Update and every forwarding method use this reference, so the scene needs a DieDara.
        player = FindObjectOfType<DieDara>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.timeScale == 0)
        {
            Chan.SetActive(false);
        }
        else
        {
            Chan.SetActive(true);
        }
        // The test is >=, so a button appears on the frame its counter equals the max; DieDara
        // sets the counter back to 0 when that skill fires, which hides it again.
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
