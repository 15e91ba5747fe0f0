using UnityEngine;

public class QQQ : MonoBehaviour {

    // Update is called once per frame
    void Update () {
        // Escape is also the Android back key, so this quits the app.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
	}
}
