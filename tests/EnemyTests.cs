/*
 * Checks EnemyManager and ObjectPool with xunit on scenes built in a callback to Game.Load,
 * reading the results after Game.Run(0.1f). Enemies builds a game state, a pool of three inactive
 * prefabs and an enemy manager whose three kinds share five positions, lets each test set spawn
 * options, and returns the manager. Enemy tests count what FindObjectsOfType finds, which leaves
 * out inactive prefabs and pooled objects, and read health, the complete panel and
 * PlayerPrefsManager. Pool tests use two active prefabs and follow objects as they are handed out
 * and taken back.
 */
using System;
using System.Linq;
using CoverShooter;
using UnityEngine;
using Xunit;

public class EnemyManagerTests
{
    /// <summary>
    /// Inactive, so Shown finds only the copies the pool hands out.
    /// </summary>
    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        prefab.AddComponent<CharacterHealth>();
        prefab.SetActive(false);
        return prefab;
    }

    static EnemyManager Enemies(Action<EnemyManager> setup)
    {
        EnemyManager manager = null;
        Game.Load(() =>
        {
            GameStateManager state = Game.Add<GameStateManager>("Game State");
            state.levelCompletePanel = new GameObject("Complete");
            // Starts off so the last enemy test can see LevelCompleted turn it on.
            state.levelCompletePanel.SetActive(false);
            ObjectPool pool = Game.Add<ObjectPool>("Pool");
            pool.objectPrefabs = new[] { Prefab("Shooter"), Prefab("Zombie"), Prefab("Boxer") };
            pool.defaultBufferAmount = 5;
            manager = Game.Add<EnemyManager>("Enemies");
            manager.enemyShooter = new[] { pool.objectPrefabs[0] };
            manager.enemyZomie = new[] { pool.objectPrefabs[1] };
            manager.enemyBoxer = new[] { pool.objectPrefabs[2] };
            manager.shootersPositions = new Transform[5];
            for (int i = 0; i < 5; i++)
            {
                manager.shootersPositions[i] = new GameObject("Position " + i).transform;
            }
            // All three kinds draw from the same five positions.
            manager.zombiesPositions = manager.boxersPositions = manager.shootersPositions;
            setup(manager);
        });
        Game.Run(0.1f);
        return manager;
    }

    static CharacterHealth[] Shown()
    {
        return UnityEngine.Object.FindObjectsOfType<CharacterHealth>();
    }

    [Fact]
    public void SpawnsEachKindFromThePoolWithHealthByDifficulty()
    {
        Enemies(m =>
        {
            m.spawnShooters = m.spawnZombies = m.spawnBoxers = true;
            m.shooterCount = 1;
            m.zombiesCount = 2;
            m.boxersCount = 1;
            m.shooterDifficulty = EnemyManager.Difficulty.Easy;
            m.zombieDifficulty = EnemyManager.Difficulty.Medium;
            m.boxerDifficulty = EnemyManager.Difficulty.Hard;
        });
        CharacterHealth[] shown = Shown();
        Assert.Equal(4, shown.Length);
        // Eleven left: three prefabs buffered five each, less the four shown.
        Assert.Equal(11, ObjectPool.instance.pooledObjects.Sum(pool => pool.Count));
        Assert.All(shown.Where(e => e.name == "Shooter"), e => Assert.Equal(60, e.MaxHealth));
        // Medium gives each zombie 80, while the lines around it expect 60 for Easy and 100 for
        // Hard.
        Assert.Equal(new float[] { 80, 80 }, shown.Where(e => e.name == "Zombie").Select(e => e.MaxHealth));
        Assert.Equal(100, shown.Single(e => e.name == "Boxer").MaxHealth);
    }

    [Fact]
    public void RandomHealthLiesWithinSixtyToHundred()
    {
        Enemies(m =>
        {
            m.spawnZombies = true;
            m.zombiesCount = 5;
            m.zombieDifficulty = EnemyManager.Difficulty.Random;
        });
        Assert.Equal(5, Shown().Length);
        // InRange is inclusive, so 60 and 100 themselves pass.
        Assert.All(Shown(), e => Assert.InRange(e.MaxHealth, 60, 100));
    }

    [Fact]
    public void OptimizedShowsOnlyMaxEnemiesToShow()
    {
        EnemyManager manager = Enemies(m =>
        {
            m.wantOptimized = true;
            m.maxEnemiesToShow = 3;
            m.spawnZombies = m.spawnBoxers = true;
            m.zombiesCount = 2;
            m.boxersCount = 3;
        });
        // Five spawn, two zombies and three boxers, but only three are shown at once.
        Assert.Equal(3, Shown().Length);
        manager.EnemyDeath(Shown()[0].gameObject);
        // A death frees a slot, so a waiting enemy is shown and the count stays three.
        Assert.Equal(3, Shown().Length);
    }

    [Fact]
    public void DeadEnemiesReturnToThePoolAndTheLastCompletesTheLevel()
    {
        EnemyManager manager = Enemies(m =>
        {
            m.spawnZombies = true;
            m.zombiesCount = 2;
        });
        // The story level starts at 1, so the one added by LevelCompleted reads as 2.
        PlayerPrefsManager.SetLevelsOfStory_One(1);
        CharacterHealth[] zombies = Shown();
        manager.EnemyDeath(zombies[0].gameObject);
        Assert.False(zombies[0].gameObject.activeSelf);
        // Index 1 is the zombie's list, matching the prefab's place in objectPrefabs.
        Assert.Contains(zombies[0].gameObject, ObjectPool.instance.pooledObjects[1]);
        // One zombie is still alive, so the level is not complete yet.
        Assert.False(GameStateManager.instance.levelCompletePanel.activeSelf);

        manager.EnemyDeath(zombies[1].gameObject);
        Assert.True(GameStateManager.instance.levelCompletePanel.activeSelf);
        Assert.Equal(2, PlayerPrefsManager.GetLevelsOfStory_One());
    }
}

public class ObjectPoolTests
{
    /// <summary>
    /// Prefabs A and B are active scene objects, and amountToBuffer gives counts by prefab index.
    /// </summary>
    static ObjectPool Pool(params int[] amountToBuffer)
    {
        ObjectPool pool = null;
        Game.Load(() =>
        {
            pool = Game.Add<ObjectPool>("Pool");
            pool.objectPrefabs = new[] { new GameObject("A"), new GameObject("B") };
            pool.amountToBuffer = amountToBuffer;
        });
        Game.Run(0.1f);
        return pool;
    }

    [Fact]
    public void FillsOnStartHandsOutAndTakesBack()
    {
        ObjectPool pool = Pool(2);
        Assert.Equal(2, pool.pooledObjects[0].Count);
        Assert.All(pool.pooledObjects[0], g => Assert.False(g.activeSelf));

        // With true, only pooled objects are given out; an empty pool then gives null, as the
        // third test shows.
        GameObject a = pool.GetObjectForType("A", true);
        Assert.Equal("A", a.name);
        Assert.True(a.activeSelf);
        Assert.Null(a.transform.parent);
        Assert.Single(pool.pooledObjects[0]);

        GameObject placed = pool.GetObjectForType("A", true, new Vector3(1, 2, 3));
        Assert.Equal(new Vector3(1, 2, 3), placed.transform.position);
        Assert.Empty(pool.pooledObjects[0]);

        pool.PoolObject(a);
        Assert.False(a.activeSelf);
        // Taken-back objects get a parent, while handed-out ones have none.
        Assert.NotNull(a.transform.parent);
        // The object given back is the same one reused, not a new copy.
        Assert.Same(a, pool.GetObjectForType("A", true));
    }

    [Fact]
    public void BuffersPerPrefabThenTheDefault()
    {
        ObjectPool pool = Pool(2);
        // B has no entry in amountToBuffer, and the test expects three for it.
        Assert.Equal(new[] { 2, 3 }, pool.pooledObjects.Select(p => p.Count));
    }

    [Fact]
    public void UnknownNameGivesNullAndAnEmptyPoolGrowsOnlyWhenAllowed()
    {
        ObjectPool pool = Pool(0, 0);
        Assert.Null(pool.GetObjectForType("C", false));
        Assert.Null(pool.GetObjectForType("A", true));
        // With false, an empty pool makes a new object, named as the prefab without a clone
        // suffix.
        GameObject grown = pool.GetObjectForType("A", false);
        Assert.Equal("A", grown.name);
        Assert.Equal("A", pool.GetObjectForType("A", false, new Vector3(0, 0, 0)).name);
        // The Vector3 and Transform forms grow the pool the same way.
        Assert.Equal("A", pool.GetObjectForType("A", false, grown.transform).name);
        pool.PoolObject(grown);
        Assert.False(grown.activeSelf);
        Assert.Same(grown, pool.GetObjectForType("A", true));
    }

    [Fact]
    public void TransformFormCopiesPositionAndRotation()
    {
        ObjectPool pool = Pool(1);
        Transform spot = new GameObject("Spot").transform;
        spot.position = new Vector3(4, 5, 6);
        spot.rotation = new Quaternion(0, 0, 1, 0);
        GameObject b = pool.GetObjectForType("B", true, spot);
        Assert.Equal(new Vector3(4, 5, 6), b.transform.position);
        // Quaternion has no equality operator here, so Equal compares the struct field by field.
        Assert.Equal(new Quaternion(0, 0, 1, 0), b.transform.rotation);
    }
}
