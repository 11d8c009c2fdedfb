/*
 * Tests the name prompt and its typewriter text. Initialization shows the stored name as a
 * placeholder, types a prompt, and reveals the input and OK button after 2 s. SetName either logs
 * a vibration for an empty field, or saves the name, marks it set and closes the panel.
 * TextTyperTests check letter-by-letter typing and that the typer disables itself when it is done.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NameManagerTests
{
    /// <summary>
    /// The prompt object starts inactive, and the typer on it gets its own Text and AudioSource.
    /// </summary>
    static NameManager Panel()
    {
        Game.Load(() => { });
        NameManager manager = Game.Add<NameManager>("Name Manager");
        manager.namePanel = new GameObject("Name Panel");
        manager.nameText = Game.Add<TextTyper>("Prompt");
        manager.nameText.textt = manager.nameText.gameObject.AddComponent<Text>();
        manager.nameText.audioSource = manager.nameText.gameObject.AddComponent<AudioSource>();
        manager.nameText.gameObject.SetActive(false);
        manager.nameInput = new GameObject("Name Input");
        manager.nameInput.AddComponent<InputField>();
        manager.okButton = new GameObject("OK");
        manager.placeholderText = new GameObject("Placeholder");
        manager.placeholderText.AddComponent<Text>();
        manager.buttonAudioSource = Game.Add<AudioSource>("Button Audio");
        return manager;
    }

    [Fact]
    public void InitializationTypesThePromptAndShowsTheInputAfterTwoSeconds()
    {
        NameManager manager = Panel();
        PlayerPrefsManager.SetPlayerName("Soldier");
        manager.Initialization();
        Assert.Equal("Soldier", manager.placeholderText.GetComponent<Text>().text);
        Assert.False(manager.nameInput.activeSelf);
        // After 19 frames the OK button is still hidden; the 20th frame, at 2.0 s, shows both the
        // input and the button.
        Game.Run(1.9f);
        Assert.False(manager.okButton.activeSelf);
        Game.Run(0.1f);
        Assert.True(manager.nameInput.activeSelf);
        Assert.True(manager.okButton.activeSelf);
        // Four more seconds let the whole prompt finish typing.
        Game.Run(4);
        Assert.Equal("Enter your name......!", manager.nameText.textt.text);
    }

    [Fact]
    public void EmptyFieldVibratesSavesNothingAndKeepsThePanelOpen()
    {
        NameManager manager = Panel();
        // The vibration is observed through captured console text. Load wiped the prefs, so the
        // name stays empty and the set flag stays 0.
        Assert.Contains("Vibrate", Game.Output(manager.SetName));
        Assert.Equal("", PlayerPrefsManager.GetPlayerName());
        Assert.Equal(0, PlayerPrefsManager.GetIsPlayerNameSet());
        Assert.True(manager.namePanel.activeSelf);
    }

    [Fact]
    public void NameIsSavedMarkedSetAndThePanelCloses()
    {
        NameManager manager = Panel();
        manager.nameInput.GetComponent<InputField>().text = "Ace";
        manager.SetName();
        Assert.Equal("Ace", PlayerPrefsManager.GetPlayerName());
        Assert.Equal(1, PlayerPrefsManager.GetIsPlayerNameSet());
        Assert.False(manager.namePanel.activeSelf);
    }
}

public class TextTyperTests
{
    [Fact]
    public void TypesLetterByLetterThenTurnsItselfOff()
    {
        Game.Load(() => { });
        TextTyper typer = Game.Add<TextTyper>("Typer");
        typer.textt = typer.gameObject.AddComponent<Text>();
        typer.audioSource = typer.gameObject.AddComponent<AudioSource>();
        typer.textt.text = "old";
        // StartTexting clears the old text at once, before any frame runs.
        typer.StartTexting("Go");
        Assert.Equal("", typer.textt.text);
        // Six frames show the first letter, and two more complete "Go".
        Game.Run(0.6f);
        Assert.Equal("G", typer.textt.text);
        Game.Run(0.2f);
        Assert.Equal("Go", typer.textt.text);
        Assert.True(typer.enabled);
        // The typer stays enabled after the last letter and turns itself off within 1.5 s.
        Game.Run(1.5f);
        Assert.False(typer.enabled);
    }
}
