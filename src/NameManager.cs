/*
 * Shows a name-entry panel. Initialization clears the typed label, fills the placeholder with the
 * stored name, types a prompt after 0.1 s and reveals the input field and OK button after 2 s.
 * SetName stores a non-empty entry, marks the name as set and closes the panel.
 */
using Assets;
using UnityEngine;
using UnityEngine.UI;

public class NameManager : MonoBehaviour
{



    public GameObject namePanel;

    public TextTyper nameText;
    public GameObject nameInput;
    public GameObject okButton;
    public GameObject placeholderText;

    public AudioSource buttonAudioSource;

    private void OnEnable()
    {
       

    }

    public void Initialization()
    {
        nameText.gameObject.SetActive(true);
        nameText.GetComponent<Text>().text = string.Empty;

        // The stored name appears as the placeholder, so an untouched field shows the current name
        // while its text stays empty.
        placeholderText.GetComponent<Text>().text = PlayerPrefsManager.GetPlayerName();
        nameInput.SetActive(false);
        okButton.SetActive(false);

        Invoke("EnterNameMethod", 0.1f);

        Invoke("ActiveButtons", 2f);
    }

    void EnterNameMethod()
    {
       

        nameText.StartTexting("Enter your name......!");


    }

    void ActiveButtons()
    {
        nameInput.SetActive(true);
        okButton.SetActive(true);
    }
    public void SetName()
    {
        buttonAudioSource.Play();
        // An empty field makes the device vibrate and returns, leaving the stored name, the flag
        // and the panel unchanged.
        if (nameInput.GetComponent<InputField>().text == string.Empty)
        {
            Handheld.Vibrate();
            return;

        }
        PlayerPrefsManager.SetPlayerName(nameInput.GetComponent<InputField>().text);
        PlayerPrefsManager.SetIsPlayerNameSet((int)SetTheName.Set);
        namePanel.SetActive(false);
    }
}
