/*
 * Hands a level's timer, objective, reward, minimap and spawn settings to GameStateManager when
 * the scene starts. Awake sets a static instance. Start then hides the spawn point and calls one
 * of two SetCurrentLevelObjective overloads, chosen by haveCutScene. CutSceneCompleted switches
 * the cut scene objects off. EnableEnemyManger switches the enemy manager on, and it goes off
 * again when this component is disabled.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{

    #region Instance
    public static LevelManager instance;
    #endregion

    #region Time Related
    [Header("Time Property")]
    public bool useTime = true;
    public float seconds = 59;
    public float minutes;
    public int skipTime = 4;

    #endregion

    [Header("Objective")]
    public string objective;

    [Header("Cut Scene Setting")]
    public bool haveCutScene;
    public bool mustWatchCutScene;
    public GameObject cutScenePath;
    public GameObject cutSceneCam;
   


    [Header("Reward Of Player")]
    public int onLevelCompleteCash;

    [Header("MiniMap")]
    public bool useMinimap;

    [Header("Player Attributes")]
    public Transform spawnPoint;

    public GameObject enemyManager;
	// Use this for initialization

    private void Awake()
    {
        // Set in Awake so other scripts can reach this through instance by the time their Start
        // runs.
        instance = this;
    }

    void Start ()
    {

        spawnPoint.gameObject.SetActive(false);
        if(haveCutScene)
        {
            // Only the cut scene overload receives mustWatchCutScene and skipTime.
            GameStateManager.instance.SetCurrentLevelObjective(onLevelCompleteCash,
                                                            useTime, seconds,
                                                            minutes, objective,
                                                            mustWatchCutScene, skipTime,useMinimap,
                                                            GetComponent<LevelManager>(),spawnPoint);
        }
        else
        {
            // In this branch the camera is switched on directly, and CutSceneCompleted deactivates
            // it together with cutScenePath.
            cutSceneCam.SetActive(true);
            GameStateManager.instance.SetCurrentLevelObjective(onLevelCompleteCash,
                                                            useTime, seconds,
                                                            minutes, objective,useMinimap,
                                                            GetComponent<LevelManager>(),spawnPoint);
            
        }
    }

    public void CutSceneCompleted()
    {
        cutScenePath.SetActive(false);
        cutSceneCam.SetActive(false);
    }
	
	
    public void EnableEnemyManger()
    {
        enemyManager.SetActive(true);
    }


    private void OnDisable()
    {
        // Stops the enemies from staying active once this level object is disabled.
        enemyManager.SetActive(false);
    }
}
