using UnityEngine;

public class cameraScale : MonoBehaviour {
    public float width;
    public float height;
    // Use this for initialization
    void Start () {
        // Forces the camera aspect to width/height, for example 16/9 gives about 1.78, whatever
        // the screen ratio is.
        Camera.main.aspect = width / height;
	}	
}
