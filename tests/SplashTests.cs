/*
 * Tests the splash screen. On first launch it writes default cash, name and story level and then
 * moves to the next scene. Later launches keep stored data, and deleteAll wipes prefs before the
 * defaults are written. Its buttons store IAP, GDPR and no-ads choices and show messages through
 * InfoDialoge.
 */
using UnityEngine.SceneManagement;
using Xunit;

public class SplashTests
{
    [Fact]
    public void FirstLaunchWritesDefaultsAndLoadsTheNextScene()
    {
        // Two scenes are given so the splash has a scene 1 to load; 4 s is 40 frames.
        Game.Load(() => Game.Splash(), () => { });
        Game.Run(4);
        Assert.Equal(100, PlayerPrefsManager.GetCash());
        Assert.Equal("Soldier", PlayerPrefsManager.GetPlayerName());
        Assert.Equal(1, PlayerPrefsManager.GetLevelsOfStory_One());
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void SecondLaunchKeepsStoredData()
    {
        // The first load writes the defaults. The reload below calls SceneManager directly, so
        // PlayerPrefs are not wiped.
        Game.Load(() => Game.Splash());
        PlayerPrefsManager.SetPlayerName("Ace");
        SceneManager.LoadScene(0);
        // Cash stays at 100 rather than receiving the default again, and the changed name
        // survives.
        Assert.Equal(100, PlayerPrefsManager.GetCash());
        Assert.Equal("Ace", PlayerPrefsManager.GetPlayerName());
    }

    [Fact]
    public void DeleteAllWipesDataBeforeTheDefaults()
    {
        Game.Load(() =>
        {
            PlayerPrefsManager.SetFirstRun(1);
            PlayerPrefsManager.SetCash(500);
            PlayerPrefsManager.SetAdsPurchased(1);
            // Everything stored before the splash runs, the first-run flag included, is expected
            // to be gone, so the defaults are written fresh.
            Game.Splash().deleteAll = true;
        });
        Assert.Equal(100, PlayerPrefsManager.GetCash());
        Assert.Equal(0, PlayerPrefsManager.GetAdsPurchased());
    }

    [Fact]
    public void IapFlagShowsOrHidesTheNoAdsButton()
    {
        Splash splash = null;
        Game.Load(() => { splash = Game.Splash(); splash.iap = Splash.IAP.HaveIAP; });
        Assert.True(splash.noAdsButton.activeSelf);
        Assert.Equal(1, PlayerPrefsManager.GetHaveIAP());

        // With iap left at its default, the button is hidden.
        Game.Load(() => splash = Game.Splash());
        Assert.False(splash.noAdsButton.activeSelf);
    }

    [Fact]
    public void GdprChoicesStoreTheirValueAndMarkItSet()
    {
        Splash splash = null;
        Game.Load(() => splash = Game.Splash());
        splash.SeeLessReleventAds();
        Assert.Equal(1, PlayerPrefsManager.GetGDPRValue());
        Assert.Equal(1, PlayerPrefsManager.GetIsGDPRSet());

        Game.Load(() => splash = Game.Splash());
        // A non-zero value is stored first, so the 0 checked below can only come from
        // SeeReleventAds.
        PlayerPrefsManager.SetGDPRValue(5);
        splash.SeeReleventAds();
        Assert.Equal(0, PlayerPrefsManager.GetGDPRValue());
        Assert.Equal(1, PlayerPrefsManager.GetIsGDPRSet());
        Assert.False(splash.gdprPanel.activeSelf);
    }

    [Fact]
    public void NoAdsPurchaseIsStoredAndItsMessageClosesThePanel()
    {
        Splash splash = null;
        Game.Load(() => splash = Game.Splash());
        splash.YesNoAdsPurchased();
        Assert.Equal(1, PlayerPrefsManager.GetAdsPurchased());
        Assert.Equal("Congratulation! You removed ads", splash.infoDialoge.infoText.text);
        Assert.True(splash.infoDialoge.infoDialogeMenu.activeSelf);

        // Hiding the message is expected to close the no-ads panel as well.
        splash.infoDialoge.HideDialoges();
        Assert.False(splash.infoDialoge.infoDialogeMenu.activeSelf);
        Assert.False(splash.noAdsPanel.activeSelf);
    }

    [Fact]
    public void FailedPurchaseShowsItsMessageOnly()
    {
        Splash splash = null;
        Game.Load(() => splash = Game.Splash());
        splash.InappFailedButton();
        Assert.Equal("Sorry! In App failed", splash.infoDialoge.infoText.text);
        // A failed purchase leaves the ads-purchased flag at 0.
        Assert.Equal(0, PlayerPrefsManager.GetAdsPurchased());
    }
}
