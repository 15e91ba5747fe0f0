/*
 * Teleports any object tagged ene that enters this trigger to x and y zero, keeping its z.
 */
using UnityEngine;

public class kamuii : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "ene")
        {
            col.gameObject.transform.position = Vector3.MoveTowards(col.gameObject.transform.position,
  new Vector3(0, 0, col.gameObject.transform.position.z), 1000f);
        }
    }
}
