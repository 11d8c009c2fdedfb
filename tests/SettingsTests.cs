/*
 * Tests the settings panel. On enable it sets its toggles from PlayerPrefs and turns the button
 * and music audio objects on or off to match. Its setter methods store toggle states, quality and
 * resolution. The panel is built inactive so each test can store values first and then enable it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests
{
    static Settings Panel()
    {
        Settings settings = null;
        Game.Load(() =>
        {
            settings = Game.Add<Settings>("Settings");
            // Kept inactive so OnEnable waits until the test has stored the values it needs.
            settings.gameObject.SetActive(false);
            settings.AmbientSound = Game.Add<Toggle>("Sound");
            settings.AmbientMusic = Game.Add<Toggle>("Music");
            settings.amplifyColor = Game.Add<Toggle>("Colour");
            settings.lowResToggle = Game.Add<Toggle>("Low");
            settings.medResToggle = Game.Add<Toggle>("Medium");
            settings.highResToggle = Game.Add<Toggle>("High");
            settings.buttonAudioSource = Game.Add<AudioSource>("Button Audio");
            settings.bgMusicAudioSource = Game.Add<AudioSource>("Music Audio");
        });
        return settings;
    }

    [Fact]
    public void LoadsTogglesOnEnableThenSavesAndAppliesChanges()
    {
        Settings settings = Panel();
        PlayerPrefsManager.SetAmbientSound(1);
        PlayerPrefsManager.SetAmbientMusic(1);
        settings.gameObject.SetActive(true);
        Assert.True(settings.AmbientSound.isOn);
        Assert.True(settings.AmbientMusic.isOn);
        // With music stored as on, the music audio object stays active.
        Assert.True(settings.bgMusicAudioSource.gameObject.activeSelf);

        settings.AmbientMusic.isOn = false;
        settings.Set_AmbientMusic();
        Assert.Equal(0, PlayerPrefsManager.GetAmbientMusic());
        Assert.False(settings.bgMusicAudioSource.gameObject.activeSelf);

        settings.amplifyColor.isOn = true;
        settings.Set_AmplifyColor();
        settings.SetQualityLevel(2);
        settings.SetResolution(720);
        Assert.Equal(1, PlayerPrefsManager.GetAmbientColor());
        Assert.Equal(2, PlayerPrefsManager.GetQuality());
        // The quality level is both stored and applied to QualitySettings.
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal(720, PlayerPrefsManager.GetResolution());
    }

    [Fact]
    public void SoundStoredOffGivesAnOffToggleAndSilentButtons()
    {
        Settings settings = Panel();
        // Set on before enabling, to show that the stored value overrides it; that value is 0
        // after Load's wipe.
        settings.AmbientSound.isOn = true;
        settings.gameObject.SetActive(true);
        Assert.False(settings.AmbientSound.isOn);
        Assert.False(settings.buttonAudioSource.gameObject.activeSelf);

        settings.AmbientSound.isOn = true;
        settings.Set_AmbientSound();
        Assert.Equal(1, PlayerPrefsManager.GetAmbientSound());
        Assert.True(settings.buttonAudioSource.gameObject.activeSelf);
    }

    [Fact]
    public void OnlyKnownResolutionsSelectAToggle()
    {
        Settings settings = Panel();
        PlayerPrefsManager.SetResolution(600);
        settings.gameObject.SetActive(true);
        // 600 matches no known resolution, so no toggle is on.
        Assert.False(settings.lowResToggle.isOn || settings.medResToggle.isOn || settings.highResToggle.isOn);

        (int resolution, Toggle toggle)[] known =
        {
            (506, settings.lowResToggle), (720, settings.medResToggle), (1080, settings.highResToggle)
        };
        // Each pass disables the panel first, so the next enable runs the load again; 506, 720 and
        // 1080 map to the low, medium and high toggles.
        foreach ((int resolution, Toggle toggle) in known)
        {
            settings.gameObject.SetActive(false);
            PlayerPrefsManager.SetResolution(resolution);
            settings.gameObject.SetActive(true);
            Assert.True(toggle.isOn);
        }
    }
}
