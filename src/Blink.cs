using UnityEngine;
using UnityEngine.UI;

/** 
 *  This script flashes the Image on its object while it is enabled.
 * 
 */
public class Blink : MonoBehaviour
{
    public float blinkTime = 0.1f;

    private Image image;
    private float timer;

    void Awake()
    {
        image = GetComponent<Image>();
    }

    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= blinkTime)
        {
            timer = 0;
            image.enabled = !image.enabled;
        }
    }

    private void OnDisable()
    {
        image.enabled = true;
    }
}
