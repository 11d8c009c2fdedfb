using UnityEngine.SceneManagement;
using Xunit;

public class SplashTests
{
    [Fact]
    public void FirstLaunchWritesDefaultsAndLoadsTheNextScene()
    {
        Game.Load(() => Game.Splash(), () => { });
        Game.Run(4);
        Assert.Equal(100, PlayerPrefsManager.GetCash());
        Assert.Equal("Soldier", PlayerPrefsManager.GetPlayerName());
        Assert.Equal(1, PlayerPrefsManager.GetLevelsOfStory_One());
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}
