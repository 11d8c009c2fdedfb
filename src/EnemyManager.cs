/*
 * Spawns enemies once at Start from up to three groups, taking each from ObjectPool.instance and
 * setting its maximum health by difficulty, and tracks them in lists. EnemyDeath hands a dead
 * enemy back to the pool and tells GameStateManager the level is complete when none remain. When
 * wantOptimized is set, Optimise runs after each group spawns and after each death, keeping only
 * the first maxEnemiesToShow tracked enemies active.
 */
using UnityEngine;
using System.Collections.Generic;

/** 
 *  This script manages enemy in battle field.
 * 
 */

public class EnemyManager : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so other scripts can reach it from their Start or later.
    /// </summary>
    public static EnemyManager instance;
    #region Inspector Variables
    [Header("Optimization")]
    public bool wantOptimized;
    public int maxEnemiesToShow = 5;

    [Header("Shooters")]
    public bool spawnShooters;
    public GameObject[] enemyShooter;
    public int shooterCount;
    public Difficulty shooterDifficulty;
    public Transform[] shootersPositions;

    [Header("Zombies")]
    public bool spawnZombies;
    public GameObject[] enemyZomie;
    public int zombiesCount;
    public Difficulty zombieDifficulty;
    public Transform[] zombiesPositions;

    [Header("Boxers")]
    public bool spawnBoxers;
    public GameObject[] enemyBoxer;
    public int boxersCount;
    public Difficulty boxerDifficulty;
    public Transform[] boxersPositions;

    [Header("Enemies")]
    List<GameObject> enemies = new List<GameObject>();
    List<GameObject> shooters = new List<GameObject>();
    List<GameObject> zombies = new List<GameObject>();
    List<GameObject> boxers = new List<GameObject>();
    #endregion

    public enum Difficulty
    {
        Easy, Medium, Hard, Random
    }
    private enum EnemyType
    {
        Shooter, Zombie, Boxer
    }
    /// <summary>
    /// Index where Optimise resumes its scan; it holds the last index it activated.
    /// </summary>
    private int optimizerCount;

    #region Methods
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        optimizerCount = 0;
        Spawn();
    }
    void Spawn()
    {
        if (spawnShooters)
        {
            SpawnEnemy(enemyShooter, shooterCount, shootersPositions, shooterDifficulty, EnemyType.Shooter);
        }
        if (spawnZombies)
        {
            SpawnEnemy(enemyZomie, zombiesCount, zombiesPositions, zombieDifficulty, EnemyType.Zombie);
        }
        if (spawnBoxers)
        {
            SpawnEnemy(enemyBoxer, boxersCount, boxersPositions, boxerDifficulty, EnemyType.Boxer);
        }
    }

    void SpawnEnemy(GameObject[] whatToIns, int count, Transform[] pos, Difficulty diff, EnemyType t)
    {
        for (int i = 0; i < count; i++)
        {
            // Picks a random prefab (the int overload excludes the upper bound) and asks the pool
            // for a pooled copy placed at pos[i]; pos needs at least count entries, and with
            // onlyPooled true an empty pool returns null.
            GameObject g = ObjectPool.instance.GetObjectForType(whatToIns[Random.RandomRange(0, whatToIns.Length)].name, true, pos[i]);
    
            if (t == EnemyType.Boxer)
            {
                boxers.Add(g);
            }
            else if (t == EnemyType.Shooter)
            {
                shooters.Add(g);
            }
            else if (t == EnemyType.Zombie)
            {
                zombies.Add(g);
            }
            enemies.Add(g);
            // Easy gives 60, Medium 80, Hard 100; Random draws a float between 60 and 100, such as
            // 73.4.
            if (diff == Difficulty.Easy)
            {
                g.GetComponent<CoverShooter.CharacterHealth>().MaxHealth = 60;
            }
            else if (diff == Difficulty.Medium)
            {
                g.GetComponent<CoverShooter.CharacterHealth>().MaxHealth = 80;
            }
            else if (diff == Difficulty.Hard)
            {
                g.GetComponent<CoverShooter.CharacterHealth>().MaxHealth = 100;
            }
            else if (diff == Difficulty.Random)
            {
                g.GetComponent<CoverShooter.CharacterHealth>().MaxHealth = Random.Range(60f, 100f);
            }
        }
        if (wantOptimized)
            Optimise();
    }
    public void EnemyDeath( GameObject g)
    {

        if (enemies.Contains(g))
        { enemies.Remove(g); }
        // The object goes back to the pool even when it was not in the enemies list.
        ObjectPool.instance.PoolObject(g);
        if (enemies.Count < 1)
        {
            GameStateManager.instance.LevelCompleted();
        }
        if (wantOptimized)
            Optimise();
    }
    void Optimise()
    {
        #region 
        if (enemies.Count < maxEnemiesToShow)
        {
            return;
        }
        // With maxEnemiesToShow 5 and 8 enemies, indices 0 to 4 go active, optimizerCount becomes
        // 4 and 5 to 7 are hidden; after a death the list shifts and the scan from 4 activates the
        // former index 5.
        for (int i = optimizerCount; i < enemies.Count; i++)
        {
            if (i < maxEnemiesToShow)
            {
                enemies[i].SetActive(true);
                optimizerCount = i;
            }
            else
            {
                enemies[i].SetActive(false);
            }
        }
        #endregion 
    }
    #endregion 
}
