/*
 * Each enable refreshes the cash label from saved data.
 */
using Assets;
using UnityEngine;
using UnityEngine.UI;

public class TopBarScript : MonoBehaviour {


    public Text nameText;
    public Text cashText;
    public Image levelBar;

    private void OnEnable()
    {
        Initialization();
    }

    public void Initialization()
    {


        cashText.text = PlayerPrefsManager.GetCash().ToString();






    }

    void SetLevelBar()
    {
        float level;
        level = PlayerPrefs.GetInt("CarID") + 1;
        // Example: a stored id of 4 gives 5, then 5 / 100 * 10 = 0.5, so each id step adds 0.1.
        level = (level / 100) * 10;



    }
}
