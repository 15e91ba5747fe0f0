/*
 * Each frame, hides Chan while Time.timeScale is zero and shows b1, b2 and b3 only while the
 * player's matching t counter has reached its max. The public methods pass input straight through
 * to that player.
 */
using UnityEngine;

public class Control7 : MonoBehaviour {
	public Itaachi player;
	public GameObject b1,b2,b3;
    public GameObject Chan;
    // Use this for initialization
    void Start () {
		// Replaces any Inspector-assigned player with the first Itaachi found, and Update needs
		// one to exist.
		player = FindObjectOfType<Itaachi> ();
	}
	
	// Update is called once per frame
	void Update () {
        if(Time.timeScale == 0)
        {
            Chan.SetActive(false);
        }
        else
        {
            Chan.SetActive(true);
        }
		if (player.t1 >= player.max1)
		{
			b1.SetActive (true);
		}
		else 
		{
			b1.SetActive (false);
		}
		if (player.t2 >= player.max2)
		{
			b2.SetActive (true);
		}
		else 
		{
			b2.SetActive (false);
		}
		if (player.t3 >= player.max3)
		{
			b3.SetActive (true);
		}
		else 
		{
			b3.SetActive (false);
		}
	}
	// Left
	public void cLeft()
	{
		player.Left();
	}
	//Right
	public void cRight()
	{
		player.Right ();
	}
	//Thoi
	public void cThoi()
	{
		player.Thooi ();
	}
	//Jump
	public void dJumpp()
	{
		player.JuMp ();
	}
	//Attack
	public void eAttackkkk()
	{
		player.ATTACKK ();
	}
	//Skill1
	public void fSkill1()
	{
		player.Skill1 ();
	}
	//Skill2
	public void gSkill2()
	{
		player.Skill2 ();
	}
	//Skill3
	public void hSkill3()
	{
		player.Skill3 ();
	}
}
