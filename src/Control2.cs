/*
 * Mirrors the state of the Sakuraa found at Start onto scene objects each frame. Chan is hidden
 * while Time.timeScale is 0. Each of b1, b2 and b3 is shown once the matching t1, t2 or t3 reaches
 * max1, max2 or max3. The remaining public methods each forward a single call to player.
 */
using UnityEngine;

public class Control2 : MonoBehaviour {
    void Start() {
        // This replaces any player set in the Inspector. Update reads player every frame, so a
        // Sakuraa must exist in the scene.
        player = GameObject.FindObjectOfType<Sakuraa>();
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
    public void cLeft(){
        player.Left();
    }
    public void cRight(){
        player.Right();
    }
    public void cThoi(){
        player.Thooi();
    }
    public void dJumpp(){
        player.JuMp();
    }
    public void eAttackkkk(){
        player.ATTACKK();
    }
    public void fSkill1(){
        player.Skill1();
    }
    public void gSkill2(){
        player.Skill2();
    }
    public void hSkill3(){
        player.Skill3();
    }
    public Sakuraa player;
    public GameObject b1;
    public GameObject b2;
    public GameObject b3;
    public GameObject Chan;
}
