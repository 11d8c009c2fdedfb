/*
 * Types a string into a Text one character at a time, with a sound for each letter, starting 0.5 s
 * after StartTexting. Once the label matches the full string, the component disables itself one
 * second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class TextTyper : MonoBehaviour
{

    public Text textt;
    public AudioSource audioSource;
    public AudioClip typingSound;
    string myText;
    public float letterPause = 0.2f;

    public void StartTexting(string s)
    {
        myText = s;
        textt.text = string.Empty;
        Invoke("BeginTyping" , 0.5f);
    }

    void BeginTyping()
    {
        StartCoroutine(TypeText());
    }


    void Update()
    {
        if (textt.text == myText)
        {
            

            StartCoroutine(disable());
        }

    }

    IEnumerator disable()
    {
        yield return new WaitForSeconds(1);
        GetComponent<TextTyper>().enabled=false ;
    }
    IEnumerator TypeText()
    {

        foreach (var letter in myText.ToCharArray())


        {
            textt.text += letter;
            
            audioSource.PlayOneShot(typingSound);
            // Example: 10 letters at the default 0.2 s pause take 2 s after the start delay.
            yield return new WaitForSeconds(letterPause);


        }

    }
}
