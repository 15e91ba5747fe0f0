/*
 * Loads one of two scenes by name: Veee loads main and Len loads figh.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Fight11 : MonoBehaviour
{
    public string main;
    public string figh;
    public void Veee()
    {
        SceneManager.LoadScene(main);
    }    
    public void Len()
    {
        SceneManager.LoadScene(figh);
    }    
 

}
