/*
 * Checks level selection and the in-level game loop. LevelLoaderTests expect one of three level
 * objects to be shown, chosen either by stored story progress or by a test level number.
 * GameStateManagerTests build a level with a 1:30 timer, a spawn point, an optional cut scene and
 * inactive enemies. They then step frames to check the clock, cut-scene skipping, failure when
 * time runs out and the reward on completion.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelLoaderTests
{
    static GameObject[] Levels(bool testingGame)
    {
        LevelLoader loader = null;
        Game.Load(() =>
        {
            // Progress is stored inside the builder, after Load has wiped PlayerPrefs, so the
            // loader sees level 2.
            PlayerPrefsManager.SetLevelsOfStory_One(2);
            loader = Game.Add<LevelLoader>("Loader");
            loader.levels = new[] { new GameObject("1"), new GameObject("2"), new GameObject("3") };
            loader.testingGame = testingGame;
            loader.levelNumber = 3;
        });
        // New objects start active, so the loader is expected to hide all of them during load and
        // show one only after the first frame.
        Assert.DoesNotContain(loader.levels, level => level.activeSelf);
        Game.Run(0.1f);
        return loader.levels;
    }

    [Fact]
    public void ShowsTheStoredStoryLevelAndHidesTheOthers()
    {
        GameObject[] levels = Levels(false);
        // Stored level 2 is expected to show the second entry, at index 1.
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(levels, level => level.activeSelf));
    }

    [Fact]
    public void TestingGameShowsLevelNumber()
    {
        GameObject[] levels = Levels(true);
        // With testingGame set, levelNumber 3 takes precedence over the stored 2 and shows index
        // 2.
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(levels, level => level.activeSelf));
    }
}

public class GameStateManagerTests
{
    /// <summary>
    /// Builds a 90 s level and runs one 0.1 s frame. The panels and the skip button start hidden so
    /// the tests can see them turn on.
    /// </summary>
    static LevelManager Level(bool haveCutScene, bool mustWatchCutScene)
    {
        LevelManager level = null;
        Game.Load(() =>
        {
            GameStateManager state = Game.Add<GameStateManager>("Game State");
            state.objectiveText = Game.Add<Text>("Objective");
            state.timeText = Game.Add<Text>("Time");
            state.minimap = new GameObject("Minimap");
            state.player = new GameObject("Player");
            state.skipButton = new GameObject("Skip");
            state.levelCompletePanel = new GameObject("Complete");
            state.levelFailedPanel = new GameObject("Failed");
            state.skipButton.SetActive(false);
            state.levelCompletePanel.SetActive(false);
            state.levelFailedPanel.SetActive(false);
            level = Game.Add<LevelManager>("Level");
            level.objective = "Survive";
            level.onLevelCompleteCash = 300;
            level.minutes = 1;
            level.seconds = 30;
            level.haveCutScene = haveCutScene;
            level.mustWatchCutScene = mustWatchCutScene;
            level.spawnPoint = new GameObject("Spawn").transform;
            level.spawnPoint.position = new Vector3(3, 0, 7);
            level.spawnPoint.rotation = new Quaternion(0, 1, 0, 0);
            level.cutSceneCam = new GameObject("Camera");
            level.cutScenePath = new GameObject("Path");
            level.cutSceneCam.SetActive(false);
            level.enemyManager = new GameObject("Enemies");
            level.enemyManager.SetActive(false);
        });
        Game.Run(0.1f);
        return level;
    }

    [Fact]
    public void LevelWithoutCutSceneStartsAtOnceAtTheSpawnPoint()
    {
        LevelManager level = Level(false, false);
        GameStateManager state = GameStateManager.instance;
        Assert.Equal("Survive", state.objectiveText.text);
        // One frame taken off 90 s leaves 89.9 s, which is expected to display as 1:29.
        Assert.Equal("1:29", state.timeText.text);
        Assert.False(state.minimap.activeSelf);
        Assert.Equal(new Vector3(3, 0, 7), state.player.transform.position);
        Assert.Equal(new Quaternion(0, 1, 0, 0), state.player.transform.rotation);
        Assert.False(level.spawnPoint.gameObject.activeSelf);
        // The cut-scene camera is expected to be on even when the level has no cut scene.
        Assert.True(level.cutSceneCam.activeSelf);
        Assert.True(level.enemyManager.activeSelf);
    }

    [Fact]
    public void CutSceneShowsSkipAfterSkipTimeAndSkippingStartsTheLevel()
    {
        // Without mustWatchCutScene, the skip button is expected to appear after the first frame.
        Level(true, false);
        Assert.True(GameStateManager.instance.skipButton.activeSelf);

        LevelManager level = Level(true, true);
        GameStateManager state = GameStateManager.instance;
        // Together with the helper's frame this makes 40 frames, about 4.0 s, and the button is
        // still hidden; the 41st frame shows it.
        Game.Run(3.9f);
        Assert.False(state.skipButton.activeSelf);
        Game.Run(0.1f);
        Assert.True(state.skipButton.activeSelf);
        // The clock stays blank and the enemies stay off while the cut scene plays.
        Assert.Equal("", state.timeText.text);
        Assert.False(level.enemyManager.activeSelf);

        state.SkipCutScene();
        Game.Run(0.1f);
        Assert.False(state.skipButton.activeSelf);
        Assert.False(level.cutScenePath.activeSelf);
        Assert.True(level.enemyManager.activeSelf);
        // After the skip the clock counts from 90 s again: one frame gives 1:29, so the time spent
        // in the cut scene is not counted.
        Assert.Equal("1:29", state.timeText.text);
    }

    [Fact]
    public void LevelFailsWhenTheTimeRunsOut()
    {
        Level(false, false);
        GameStateManager state = GameStateManager.instance;
        // This is 895 frames, or 89.6 s including the helper's frame; the next 5 frames pass 90 s.
        Game.Run(89.5f);
        Assert.False(state.levelFailedPanel.activeSelf);
        Game.Run(0.5f);
        Assert.True(state.levelFailedPanel.activeSelf);
        // The display is expected to stop at 0:00 rather than go negative.
        Assert.Equal("0:00", state.timeText.text);
    }

    [Fact]
    public void LevelCompletedPaysTheRewardUnlocksTheNextLevelAndStopsTheTime()
    {
        Level(false, false);
        GameStateManager state = GameStateManager.instance;
        // SetCash adds to the stored value, which Load left empty, so cash becomes 100.
        PlayerPrefsManager.SetCash(100);
        PlayerPrefsManager.SetLevelsOfStory_One(1);
        state.LevelCompleted();
        // 100 plus the level's onLevelCompleteCash of 300.
        Assert.Equal(400, PlayerPrefsManager.GetCash());
        Assert.Equal(2, PlayerPrefsManager.GetLevelsOfStory_One());
        Assert.True(state.levelCompletePanel.activeSelf);
        // Running past the 90 s limit must not fail a completed level, so completion has to stop
        // the clock.
        Game.Run(91);
        Assert.False(state.levelFailedPanel.activeSelf);
    }
}
