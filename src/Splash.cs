/*
 * Runs at startup to seed defaults, then loads the next scene behind a loading screen. Awake can
 * wipe all saved data, writes first-run defaults while the first-run flag is unset, records
 * whether purchases are offered and shows or hides the no-ads button, then calls GDPRDone.
 * GDPRDone hides the consent panel and starts a coroutine that waits startDelay seconds, then
 * loads asynchronously while updating a radial bar and a percentage text each frame.
 */
using Assets;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;




public class Splash : MonoBehaviour
{
    // IAP ---------------------------------

    public enum IAP
    {
        WithoutIAP,
        HaveIAP
    }
    public IAP iap;

    public bool deleteAll = false;

    public GameObject gdprPanel;
    public GameObject adsManager;

    public InfoDialoge infoDialoge;
    public GameObject noAdsPanel;

    public GameObject noAdsButton;

    // Start -------------------------

    public int startDelay = 3, startingScore = 100, UnlockLevelOne=1 , UnlockLevelTwo = 1;

    // Loading
    [Header("Loading")]
    [Space(2)]
    private AsyncOperation ao;

    public GameObject loadingScreen;
    public Image loadingRadial;
    public Text loadingText;


    void Awake()
    {
      

        if (deleteAll)
        {

            PlayerPrefsManager.DeleteAllData();
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;



        // Defaults are written only while this flag is unset, so later launches keep the saved
        // name, levels and cash.
        if (PlayerPrefsManager.GetFirstRun() == (int)ValueToSet.NotSet) // first run
        {
            PlayerPrefsManager.SetFirstRun((int)ValueToSet.Set);

            PlayerPrefsManager.SetAmbientSound((int)ValueToSet.Set);
            PlayerPrefsManager.SetAmbientMusic((int)ValueToSet.Set);
            PlayerPrefsManager.SetPlayerName("Soldier");
            PlayerPrefsManager.SetLevelsOfStory_One(UnlockLevelOne);
            PlayerPrefsManager.SetLevelsOfStory_Two(UnlockLevelTwo);


            PlayerPrefsManager.SetUnlockPlayer(0, 3);
            PlayerPrefsManager.SetCurrentlySelectedPlayer(0);

            PlayerPrefsManager.SetCash(startingScore);

        }


        if (iap == IAP.HaveIAP)
        {

            PlayerPrefsManager.SetHaveIAP((int)ValueToSet.Set);
            noAdsButton.SetActive(true);
        }

        else
        {
            PlayerPrefsManager.SetHaveIAP((int)ValueToSet.NotSet);
            noAdsButton.SetActive(false);
        }



        GDPRDone();


    }

    public void SeeReleventAds()
    {
        // Stores 0 for relevant ads and 1 for less relevant ones, marks the choice as made and
        // continues loading.
        PlayerPrefsManager.SetGDPRValue(0);
        PlayerPrefsManager.SetIsGDPRSet((int)ValueToSet.Set);
        GDPRDone();


    }

    public void SeeLessReleventAds()
    {
        PlayerPrefsManager.SetGDPRValue(1);
        PlayerPrefsManager.SetIsGDPRSet((int)ValueToSet.Set);
        GDPRDone();
    }

    public void YesNoAdsPurchased()
    {
        // A purchase also sets the less-relevant choice before recording the no-ads flag and
        // showing the message on the no-ads panel.
        SeeLessReleventAds();
        PlayerPrefsManager.SetAdsPurchased((int)ValueToSet.Set);

        GDPRDone();
        infoDialoge.ShowInformation("Congratulation! You removed ads", noAdsPanel);



    }

    public void InappFailedButton()
    {

        infoDialoge.ShowInformation("Sorry! In App failed", noAdsPanel);


    }




    // Loading -----------------------------

    public void GDPRDone()
    {
        gdprPanel.SetActive(false);

        loadingScreen.SetActive(true);

        StartCoroutine(LoadAfterDelay());


    }
    IEnumerator LoadAfterDelay()
    {
        loadingRadial.fillAmount = 0;
        loadingText.text = "";
        loadingScreen.SetActive(true);
        yield return new WaitForSeconds(startDelay);
        // Loads the scene after this one in build order, so this scene must sit directly before
        // its target.
        StartCoroutine(LoadTheLevel(SceneManager.GetActiveScene().buildIndex + 1)); // next Level

    }
    IEnumerator LoadTheLevel(int sceneIndex)
    {
        ao = SceneManager.LoadSceneAsync(sceneIndex);
        while (!ao.isDone)
        {
            // Example: progress 0.456 gives (int)45.6 = 45, shown as "45 %"; at exactly 0.9 the
            // bar and text are forced to full and activation is allowed.
            loadingRadial.fillAmount = ao.progress;
            loadingText.text = (int)(ao.progress * 100) + " %";

            if (ao.progress == 0.9f)
            {
                loadingRadial.fillAmount = 1;
                loadingText.text = 100 + " %";
                ao.allowSceneActivation = true;
            }
            yield return null;
        }
    }



}
