/*
 * Teleports any object tagged pla that enters this trigger to x and y zero, keeping its z.
 */
using UnityEngine;

public class kamui2 : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "pla")
        {
            col.gameObject.transform.position= Vector3.MoveTowards(col.gameObject.transform.position,
            new Vector3(0, 0, col.gameObject.transform.position.z), 1000f);
        }
    }
}
