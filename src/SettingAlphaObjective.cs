/*
 * Reapplies the chosen colour to the image each time this object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingAlphaObjective : MonoBehaviour {

    public Image img;
    public Color c;

    private void OnEnable()
    {
        img.color = c;
    }
}
