/*
 * Shows one level out of an array: Awake hides them all, then Start activates the one matching
 * saved story progress or, when testing, the inspector's levelNumber.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{

    private int levelToLoad;

    public GameObject[] levels;

    public bool testingGame;

    public int levelNumber;

    private void Awake()
    {
        HideAllLevels();

    }


    // Use this for initialization
    void Start ()
    {
       
        if (!testingGame)
        {
            // The saved count is one-based, so a stored 3 activates levels[2].
            levelToLoad = PlayerPrefsManager.GetLevelsOfStory_One() - 1;   
            levels[levelToLoad].SetActive(true);
        }
        else
        {
            levels[levelNumber - 1].SetActive(true);
        }
  }


    void HideAllLevels()
    {
        foreach (GameObject level in levels)
            level.SetActive(false);
            
    }
}
