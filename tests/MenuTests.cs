/*
 * Tests the smaller menu and utility scripts: the cash label, the rate-us flow, text and colour
 * set on enable, the episode list toggle, and the background sprite changer with its blink. It
 * also covers a console log, cash arithmetic in PlayerPrefsManager and the easing functions in
 * MathUtilities. Objects are often built inactive and switched on later, so enable-time code runs
 * only after their fields are filled.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TopBarShowsTheCashOnEnable()
    {
        Game.Load(() => { });
        GameObject bar = new GameObject("Top Bar");
        // Kept inactive until the text field and the stored cash exist, so enabling is what reads
        // the value.
        bar.SetActive(false);
        TopBarScript top = bar.AddComponent<TopBarScript>();
        top.cashText = Game.Add<Text>("Cash");
        // Load wiped the prefs, so adding 250 stores exactly 250.
        PlayerPrefsManager.SetCash(250);
        bar.SetActive(true);
        Assert.Equal("250", top.cashText.text);
    }

    [Fact]
    public void RateUsOpensOnTheLikeScreenAndRatingOpensTheStorePage()
    {
        RateUs rate = null;
        Game.Load(() =>
        {
            rate = Game.Add<RateUs>("Rate Us");
            rate.likeScreen = new GameObject("Like");
            rate.rateScreen = new GameObject("Rate");
            // Starts hidden so the test can see the script open the like screen itself.
            rate.likeScreen.SetActive(false);
        });
        Assert.True(rate.likeScreen.activeSelf);
        Assert.False(rate.rateScreen.activeSelf);

        // The store address is expected to carry this identifier and to appear in the captured
        // console text.
        Application.identifier = "com.test.game";
        string output = Game.Output(rate.RateUsButton);
        Assert.Contains("play.google.com/store/apps/details?id=com.test.game", output);
        Assert.Equal(1, PlayerPrefsManager.GetRateGame());
        Assert.False(rate.gameObject.activeSelf);
    }

    [Fact]
    public void PrivacyPolicyAndObjectiveColourAreSetOnEnable()
    {
        PrivacyPolicy policy = null;
        SettingAlphaObjective alpha = null;
        Game.Load(() =>
        {
            policy = Game.Add<PrivacyPolicy>("Policy");
            policy.m_Text_privacyPolicy = Game.Add<Text>("Policy Text");
            policy.AgrementText = "We keep your data.";
            alpha = Game.Add<SettingAlphaObjective>("Objective");
            alpha.img = Game.Add<Image>("Objective Image");
            alpha.c = new Color(1, 1, 1, 0.5f);
        });
        // Both values are checked without running a frame, so the scripts are expected to apply
        // them while the scene loads.
        Assert.Equal("We keep your data.", policy.m_Text_privacyPolicy.text);
        Assert.Equal(new Color(1, 1, 1, 0.5f), alpha.img.color);
    }

    [Fact]
    public void LevelOnOffSwitchesListsAndMovesTheFirstEpisode()
    {
        Game.Load(() => { });
        LevelOnOff menu = Game.Add<LevelOnOff>("Episodes");
        menu.level = new[] { new GameObject("Levels") };
        menu.Episodes = new RectTransform[3];
        for (int i = 0; i < 3; i++)
        {
            menu.Episodes[i] = new GameObject("Episode " + i).AddComponent<RectTransform>();
        }
        menu.episode1Temp = new GameObject("Target").AddComponent<RectTransform>();
        // Two different targets reveal where episode 0 moves: to x = 100 on the first click and to
        // x = -50 on the second.
        menu.episode1Temp.anchoredPosition = new Vector2(100, 0);
        menu.T = new GameObject("Home").AddComponent<RectTransform>();
        menu.T.anchoredPosition = new Vector2(-50, 0);

        menu.Clicked();
        Game.Run(0.1f);
        Assert.True(menu.level[0].activeSelf);
        Assert.False(menu.Episodes[1].gameObject.activeSelf);
        Assert.Equal(100, menu.Episodes[0].anchoredPosition.x);

        menu.Clicked();
        Game.Run(0.1f);
        // The second click reverses the first, hiding the level list and showing the episodes
        // again.
        Assert.False(menu.level[0].activeSelf);
        Assert.True(menu.Episodes[2].gameObject.activeSelf);
        Assert.Equal(-50, menu.Episodes[0].anchoredPosition.x);
    }

    [Fact]
    public void BackgroundChangesItsSpriteAndBlinksForAMoment()
    {
        Game.Load(() => { });
        GameObject background = new GameObject("Background");
        // Inactive while components are added, so the blink can be disabled and the sprites set
        // before any enable-time code runs.
        background.SetActive(false);
        Image image = background.AddComponent<Image>();
        Blink blink = background.AddComponent<Blink>();
        blink.blinkTime = 0.2f;
        blink.enabled = false;
        PlayImages images = background.AddComponent<PlayImages>();
        images.m_Sprite = new[] { new Sprite(), new Sprite() };
        background.SetActive(true);
        Game.Run(0.1f);
        Assert.Same(images.m_Sprite[0], image.sprite);

        // Clearing the sprite lets the test detect the next assignment.
        image.sprite = null;
        Game.Run(2);
        Assert.Contains(image.sprite, images.m_Sprite);
        Assert.True(blink.enabled);
        // blinkTime is 0.2 s, which is two frames, after which the image is expected to be hidden.
        Game.Run(0.2f);
        Assert.False(image.enabled);
        Game.Run(0.8f);
        // About 1 s after the sprite change, the blink stops and the image is back on.
        Assert.False(blink.enabled);
        Assert.True(image.enabled);

        image.sprite = null;
        Game.Run(2);
        Assert.NotNull(image.sprite);
        Assert.True(blink.enabled);
        Game.Run(1);
        Assert.False(blink.enabled);
        // The sprite was not cleared this time, yet the blink starts again, so the cycle repeats
        // on its own timer.
        Game.Run(2.5f);
        Assert.True(blink.enabled);
    }

    [Fact]
    public void ColorAndMovementLogsTheObjectsName()
    {
        Game.Load(() => { });
        ColorAndMovement mover = Game.Add<ColorAndMovement>("Mover");
        // The object's name is joined to the message with no space.
        Assert.Contains("EnemyChange Position", Game.Output(() => mover.ChangePosition(new GameObject("Enemy"))));
    }
}

public class PlayerPrefsManagerTests
{
    [Fact]
    public void SetCashAddsAndDeductCashCanGoBelowZero()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefsManager.SetCash(30);
        // SetCash adds to the stored amount: 30 + 20 = 50.
        PlayerPrefsManager.SetCash(20);
        Assert.Equal(50, PlayerPrefsManager.GetCash());
        // Taking 70 from 50 leaves -20; there is no floor at zero.
        PlayerPrefsManager.DeductCash(70);
        Assert.Equal(-20, PlayerPrefsManager.GetCash());
    }
}

public class MathUtilitiesTests
{
    [Fact]
    public void EasingCurves()
    {
        // The expected values are 10·sin(π/4) ≈ 7.071, 10·(1 − cos(π/4)) ≈ 2.929 and 10·0.25²·(3 −
        // 2·0.25) = 1.5625. The last argument is the number of decimal places compared.
        Assert.Equal(7.071f, MathUtilities.Sinerp(0, 10, 0.5f), 3);
        Assert.Equal(2.929f, MathUtilities.Coserp(0, 10, 0.5f), 3);
        Assert.Equal(1.5625f, MathUtilities.CoSinLerp(0, 10, 0.25f), 4);
        Assert.Equal(10, MathUtilities.Sinerp(0, 10, 1));
    }
}
