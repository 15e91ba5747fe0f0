/*
 * After de seconds, launches the Rigidbody2D at speed horizontally, toward the side its x scale
 * faces, and at jump upward. Each frame, Update asks for the object to be destroyed die seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bay : MonoBehaviour {
    public float speed, jump, de, die;
	// Use this for initialization
	void Start () {
        StartCoroutine(Phong());
    }
	
	// Update is called once per frame
	void Update () {
        Destroy(gameObject, die);
    }
    IEnumerator Phong()
    {
        yield return new WaitForSeconds(de);
        if (transform.localScale.x > 0)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(speed, jump);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-speed, jump);
        }
    }
}
