/*
 * Runs one level's objective, reward and countdown through its UI fields and ends the level as
 * complete or failed. Level settings arrive through SetCurrentLevelObjective: the form with
 * cut-scene arguments shows a skip button and waits for SkipCutScene before starting, while the
 * other starts at once. Once started, Update counts down if the level is timed, and LevelCompleted
 * stores the reward and the next story level through PlayerPrefsManager.
 */
using UnityEngine;
using UnityEngine.UI;

/** 
 *  This script runs the current level: objective, time, cut scene, reward and level end.
 * 
 */
public class GameStateManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to the last instance awoken; the example and the tests reach the
    /// level state through it.
    /// </summary>
    public static GameStateManager instance;

    public Text objectiveText;
    public Text timeText;
    public GameObject minimap;
    public GameObject player;
    public GameObject skipButton;
    public GameObject levelCompletePanel;
    public GameObject levelFailedPanel;

    private int reward;
    private LevelManager levelManager;
    private bool useTime;
    private float timeLeft;
    private bool levelStarted;

    void Awake()
    {
        instance = this;
    }

    public void SetCurrentLevelObjective(int cash, bool useTime, float seconds, float minutes, string objective,
                                         bool mustWatchCutScene, int skipTime, bool useMinimap,
                                         LevelManager levelManager, Transform spawnPoint)
    {
        SetLevel(cash, useTime, seconds, minutes, objective, useMinimap, levelManager, spawnPoint);
        if (mustWatchCutScene)
        {
            // The skip button appears only after skipTime seconds, and the level starts only when
            // SkipCutScene is called.
            Invoke("ShowSkipButton", skipTime);
        }
        else
        {
            ShowSkipButton();
        }
    }

    public void SetCurrentLevelObjective(int cash, bool useTime, float seconds, float minutes, string objective,
                                         bool useMinimap, LevelManager levelManager, Transform spawnPoint)
    {
        SetLevel(cash, useTime, seconds, minutes, objective, useMinimap, levelManager, spawnPoint);
        StartLevel();
    }

    void SetLevel(int cash, bool useTime, float seconds, float minutes, string objective, bool useMinimap,
                  LevelManager levelManager, Transform spawnPoint)
    {
        reward = cash;
        this.levelManager = levelManager;
        this.useTime = useTime;
        // Example: 2 minutes and 30 seconds give 150 seconds.
        timeLeft = minutes * 60 + seconds;
        objectiveText.text = objective;
        minimap.SetActive(useMinimap);
        player.transform.position = spawnPoint.position;
        player.transform.rotation = spawnPoint.rotation;
    }

    void ShowSkipButton()
    {
        skipButton.SetActive(true);
    }

    public void SkipCutScene()
    {
        skipButton.SetActive(false);
        levelManager.CutSceneCompleted();
        StartLevel();
    }

    void StartLevel()
    {
        levelStarted = true;
        levelManager.EnableEnemyManger();
    }

    void Update()
    {
        // Before StartLevel, after the level ends, or on untimed levels, the clock neither runs
        // nor redraws.
        if (!levelStarted || !useTime)
        {
            return;
        }
        timeLeft -= Time.deltaTime;
        // Clearing levelStarted stops later Updates, so the failed panel is shown only once.
        if (timeLeft <= 0)
        {
            timeLeft = 0;
            levelStarted = false;
            levelFailedPanel.SetActive(true);
        }
        // Whole seconds as minutes and two-digit seconds: 149.9 gives 149, shown as 2:29, and 65
        // gives 1:05.
        timeText.text = (int)timeLeft / 60 + ":" + ((int)timeLeft % 60).ToString("00");
    }

    public void LevelCompleted()
    {
        levelStarted = false;
        PlayerPrefsManager.SetCash(reward);
        PlayerPrefsManager.SetLevelsOfStory_One(PlayerPrefsManager.GetLevelsOfStory_One() + 1);
        levelCompletePanel.SetActive(true);
    }
}
