/*
 * Copies the stored sound, music, colour and resolution choices onto toggles each time the panel
 * is enabled, and the toggle handlers write changes back. Sound and music are switched on or off
 * by activating or deactivating the button and background-music audio objects, both at
 * initialization and after each change. The quality and resolution handlers store an integer id,
 * and only quality is applied at once.
 */
using Assets;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Settings : MonoBehaviour
{


    public Toggle AmbientSound;
    public Toggle AmbientMusic;

    public Toggle amplifyColor;

    public Toggle lowQualityToggle;
    public Toggle midQualityToggle;
    public Toggle highQualityToggle;

    public Toggle lowResToggle;
    public Toggle medResToggle;
    public Toggle highResToggle;

    public AudioSource buttonAudioSource,bgMusicAudioSource;


    private void OnEnable()
    {
        Initialization();

    }

    public  void Initialization()
    {
        if (PlayerPrefsManager.GetAmbientSound() == (int)ValueToSet.Set)
        {
            AmbientSound.isOn = true;
        }
        else
        {
            AmbientSound.isOn = false;
        }


        if (PlayerPrefsManager.GetAmbientMusic() == (int)ValueToSet.Set)
        {
            AmbientMusic.isOn = true;
        }
        else
        {
            AmbientMusic.isOn = false;
        }

        amplifyColor.isOn = PlayerPrefsManager.GetAmbientColor() == (int)ValueToSet.Set;


        // Only the stored values 506, 720 and 1080 turn a resolution toggle on; any other value
        // leaves all three toggles as they were.
        if (PlayerPrefsManager.GetResolution() == 506)
        {
            lowResToggle.isOn = true;
        }
        else if (PlayerPrefsManager.GetResolution() == 720)
        {
            medResToggle.isOn = true;
        }
        else if (PlayerPrefsManager.GetResolution() == 1080)
        {
            highResToggle.isOn = true;
        }

        // These run after the toggles are filled from storage, since both take their on/off state
        // from the toggles' current isOn.
        TurnSound();
        TurnMusic();
    }

    public void Set_AmbientSound()
    {

        if (AmbientSound.isOn)
        {
            PlayerPrefsManager.SetAmbientSound((int)ValueToSet.Set);
        }
        else
        {
            PlayerPrefsManager.SetAmbientSound((int)ValueToSet.NotSet);
        }

        TurnSound();
        // The click plays after TurnSound, so turning sound off deactivates the source before it
        // could play.
        buttonAudioSource.Play();

    }

    public void Set_AmbientMusic()
    {

        if (AmbientMusic.isOn)
        {
            PlayerPrefsManager.SetAmbientMusic((int)ValueToSet.Set);
        }
        else
        {
            PlayerPrefsManager.SetAmbientMusic((int)ValueToSet.NotSet);
        }

        TurnMusic();

        buttonAudioSource.Play();

    }

    public void Set_AmplifyColor()
    {


        if (amplifyColor.isOn)
        {
            PlayerPrefsManager.SetAmbientColor((int)ValueToSet.Set);
        }
        else
        {
            PlayerPrefsManager.SetAmbientColor((int)ValueToSet.NotSet);
        }

       

        buttonAudioSource.Play();
        

    }

    public void SetQualityLevel(int id)
    {
        buttonAudioSource.Play();
        PlayerPrefsManager.SetQuality(id);
        // The id is used directly as the quality level index; false skips the expensive changes
        // when switching.
        QualitySettings.SetQualityLevel(id, false);
    }
    public void SetResolution(int id)
    {
        buttonAudioSource.Play();
        
        // The id is only stored here; nothing in this class changes the screen resolution.
        PlayerPrefsManager.SetResolution(id);

    }

    void TurnMusic()
    {
        bgMusicAudioSource.gameObject.SetActive(AmbientMusic.isOn);

    }

    void TurnSound()
    {
        buttonAudioSource.gameObject.SetActive(AmbientSound.isOn);
    }
}
