/*
 * Public pause-menu actions. Dung shows PauMeenu and sets timeScale to 0, which freezes timers and
 * drains that use deltaTime, and Tipp undoes both. VeMain restores timeScale to 1 first, because
 * that value persists across scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PauMe : MonoBehaviour
{
    public GameObject PauMeenu;
    public string tenn;
    public void Dung()
    {
        PauMeenu.SetActive(true);
        Time.timeScale = 0;
    }
    public void VeMain()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(tenn);
    }
    public void Tipp()
    {
        Time.timeScale = 1;
        PauMeenu.SetActive(false);
    }
    public void Audioo()
    {
        // Any nonzero volume counts as on, so this toggles between exactly 0 and 1.
        if(AudioListener.volume == 0)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }
    public void Likke()
    {
        // Opens a fixed external web page.
        Application.OpenURL("https://www.facebook.com/ExampleStudioPage");
    }
}
