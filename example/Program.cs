// Does Unity's part: builds the two scenes in code, as the scene files would hold them, and runs
// frames of 0.1 s. What it prints is read from the game's own objects and PlayerPrefs.
using System;
using System.Collections.Generic;
using CoverShooter;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Example
{
    /// <summary>
    /// Kept outside the scene objects so Main can poll the splash's loading text each frame until
    /// the game scene replaces the splash.
    /// </summary>
    static Text loadingText;

    /// <summary>
    /// Components added inside a scene builder get no Awake until the builder returns, because
    /// Engine.Load holds them back while building, so the fields set after Add are in place when
    /// Awake runs.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent;
        return g.AddComponent<T>();
    }

    /// <summary>
    /// Builder for build index 0: creates a Splash and hands it new objects for each panel, dialog
    /// and loading part it refers to.
    /// </summary>
    static void SplashScene()
    {
        Splash splash = Add<Splash>("Splash");
        splash.gdprPanel = new GameObject("GDPR Panel");
        splash.adsManager = new GameObject("Ads Manager");
        splash.noAdsPanel = new GameObject("No Ads Panel");
        splash.noAdsButton = new GameObject("No Ads Button");
        splash.infoDialoge = Add<InfoDialoge>("Info Dialoge");
        splash.infoDialoge.infoText = Add<Text>("Info Text");
        splash.infoDialoge.infoDialogeMenu = new GameObject("Info Menu");
        splash.loadingScreen = new GameObject("Loading Screen");
        // The radial and the text are children of Loading Screen, so they are active in the
        // hierarchy only while that screen is active.
        splash.loadingRadial = Add<Image>("Loading Radial", splash.loadingScreen.transform);
        loadingText = splash.loadingText = Add<Text>("Loading Text", splash.loadingScreen.transform);
    }

    /// <summary>
    /// Builder for build index 1: the game state with its UI, an object pool, and one level with
    /// its spawn point and enemy manager.
    /// </summary>
    static void GameScene()
    {
        GameStateManager state = Add<GameStateManager>("Game State Manager");
        state.objectiveText = Add<Text>("Objective Text");
        state.timeText = Add<Text>("Time Text");
        state.minimap = new GameObject("Minimap");
        state.player = new GameObject("Player");
        state.skipButton = new GameObject("Skip Button");
        state.levelCompletePanel = new GameObject("Level Complete Panel");
        state.levelFailedPanel = new GameObject("Level Failed Panel");
        // Both panels start inactive, so the level-complete line printed at the end shows whether
        // LevelCompleted turned its panel on.
        state.levelCompletePanel.SetActive(false);
        state.levelFailedPanel.SetActive(false);

        GameObject zombie = new GameObject("Zombie");
        zombie.AddComponent<CharacterHealth>();
        // The zombie prefab is inactive, so FindObjectsOfType, which skips inactive objects,
        // counts only the copies that are handed out.
        zombie.SetActive(false);
        ObjectPool pool = Add<ObjectPool>("Object Pool");
        pool.objectPrefabs = new[] { zombie };
        // Three buffered zombies, one for each of the three the enemy manager spawns.
        pool.amountToBuffer = new[] { 3 };

        LevelLoader loader = Add<LevelLoader>("Level Loader");
        LevelManager level = Add<LevelManager>("Level 1", loader.transform);
        loader.levels = new[] { level.gameObject };
        level.objective = "Kill all the zombies";
        level.onLevelCompleteCash = 500;
        // SetLevel turns these into 2 × 60 + 30 = 150 seconds for the countdown.
        level.minutes = 2;
        level.seconds = 30;
        level.useMinimap = true;
        level.spawnPoint = new GameObject("Spawn Point").transform;
        level.spawnPoint.parent = level.transform;
        // SetLevel copies this position and rotation onto the player.
        level.spawnPoint.position = new Vector3(10, 0, 5);
        level.cutSceneCam = new GameObject("Cut Scene Camera");
        level.cutScenePath = new GameObject("Cut Scene Path");

        EnemyManager enemies = Add<EnemyManager>("Enemy Manager", level.transform);
        enemies.gameObject.SetActive(false);
        level.enemyManager = enemies.gameObject;
        enemies.spawnZombies = true;
        enemies.enemyZomie = new[] { zombie };
        enemies.zombiesCount = 3;
        enemies.zombieDifficulty = EnemyManager.Difficulty.Random;
        enemies.zombiesPositions = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            enemies.zombiesPositions[i] = new GameObject("Zombie Position " + i).transform;
            // Positions at x = 0, 4 and 8, all at z = 20.
            enemies.zombiesPositions[i].position = new Vector3(i * 4, 0, 20);
        }
    }

    static void Main()
    {
        // Set before the first scene loads, so it is in place before any Awake of the splash runs.
        Application.identifier = "com.example.shooter";
        SceneManager.buildList = new List<Action> { SplashScene, GameScene };
        // Builds the splash scene at once, before any Tick, so loadingText is set when the loop
        // first reads it.
        SceneManager.LoadScene(0);
        string shown = "";
        do
        {
            // Each Tick ends with SceneManager.Advance, which may load the game scene; the loop
            // then stops on the new build index.
            Engine.Tick(0.1f);
            if (loadingText.text != shown)
            {
                shown = loadingText.text;
                Console.WriteLine("Loading: " + shown);
            }
        }
        while (SceneManager.GetActiveScene().buildIndex == 0);
        // The game scene was built at the end of the last Tick, so its Start and Update have not
        // run yet; this frame runs them.
        Engine.Tick(0.1f);
        Console.WriteLine("Objective: " + GameStateManager.instance.objectiveText.text);
        Console.WriteLine("Time left: " + GameStateManager.instance.timeText.text);
        // Only objects active in the hierarchy are found, so the inactive prefab and the pooled
        // zombies are left out.
        CharacterHealth[] spawned = UnityEngine.Object.FindObjectsOfType<CharacterHealth>();
        foreach (CharacterHealth enemy in spawned)
        {
            Console.WriteLine(enemy.name + " at " + enemy.transform.position.x + ", MaxHealth " + enemy.MaxHealth);
        }
        foreach (CharacterHealth enemy in spawned)
        {
            EnemyManager.instance.EnemyDeath(enemy.gameObject);
            // One frame between deaths, so Update and timers run after each.
            Engine.Tick(0.1f);
        }
        Console.WriteLine("Level complete: " + GameStateManager.instance.levelCompletePanel.activeSelf);
        // LevelCompleted stores the reward through SetCash and adds one to the story level; both
        // are read back here from PlayerPrefs.
        Console.WriteLine("Cash: " + PlayerPrefsManager.GetCash());
        Console.WriteLine("Story level: " + PlayerPrefsManager.GetLevelsOfStory_One());
    }
}
