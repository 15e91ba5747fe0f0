/*
 * Chooses a target by n: the object tagged "ene" for 1, or "pla" for 2. It rotates to face the
 * target and sets a constant velocity toward it, once, at start. Example: for a target at offset
 * (3, 4), the angle is about 53°, and the velocity is speed × (0.6, 0.8).
 */
using UnityEngine;

public class Flyy : MonoBehaviour {
    public GameObject oper;
    public float speed;
     public int n;
	// Use this for initialization
	void Start () {
        if (n == 1)
        {
            oper = GameObject.FindGameObjectWithTag("ene");
        }
        if (n == 2)
        {
            oper = GameObject.FindGameObjectWithTag("pla");
        }
        Vector3 targetdir = oper.transform.position - transform.position;
        float angle = Mathf.Atan2(targetdir.y, targetdir.x)*Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        GetComponent<Rigidbody2D>().velocity = targetdir.normalized * speed;
    }
	
	// Update is called once per frame
	void Update () {
        Destroy(gameObject, 3);
    }
}
