/*
 * Switches scenes by name: VS1 loads c1, VS2 loads c2, and VEE loads ve, each replacing the
 * current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuMode : MonoBehaviour
{
    public string c1;
    public string c2;
    public string ve;
    public void VS1()
    {
        SceneManager.LoadScene(c1);

    }
    public void VS2()
    {
        SceneManager.LoadScene(c2);
    }

    public void VEE()
    {
        SceneManager.LoadScene(ve);
    }


}
