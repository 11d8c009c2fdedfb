/*
 * Shows the first sprite at Start, then from 2 s on, every 3 s, puts a random sprite from m_Sprite
 * on the Image and enables the Blink component for 1 s.
 */
using UnityEngine;
using UnityEngine.UI;

/** 
 *  This script manages background image.
 * 
 */
public class PlayImages : MonoBehaviour {

    private Image m_Image;
    public Sprite[] m_Sprite;
    private Blink blink;
	void Start () {
        blink = GetComponent<Blink>();
        m_Image = GetComponent<Image>();
        // m_Sprite must hold at least one sprite.
        m_Image.sprite = m_Sprite[0];
        InvokeRepeating("ChangeSprite", 2, 3);
	}
    void ChangeSprite()
    {
        int index = Random.RandomRange(0,m_Sprite.Length);
        m_Image.sprite = m_Sprite[index];

        blink.enabled = true;
        // Turns blinking off 1 s later.
        Invoke("BlinkOff", 1);
    }
    void BlinkOff()
    {
        blink.enabled = false; 
    }
}
