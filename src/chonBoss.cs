/*
 * Shows the sprite for the level in sprit, so sprit 1 picks anh[0] and sprit 36 picks anh[35].
 */
using UnityEngine;
using UnityEngine.UI;
public class chonBoss : MonoBehaviour
{
    public Sprite[] anh;
    public int n;
    public Image im;
    void Start()
    {
        n = PlayerPrefs.GetInt("sprit");
        im.sprite = anh[n - 1];
    }
}
