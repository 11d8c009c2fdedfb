/*
 * Checks that InfoDialoge puts a message in its text and opens its menu, and that hiding closes
 * the menu and any panels passed with the message.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InfoDialogeTests
{
    /// <summary>
    /// Loads an empty scene first so PlayerPrefs are wiped, then builds the dialog with its menu
    /// starting hidden.
    /// </summary>
    static InfoDialoge Dialoge()
    {
        Game.Load(() => { });
        InfoDialoge dialoge = Game.Add<InfoDialoge>("Info");
        dialoge.infoText = Game.Add<Text>("Text");
        dialoge.infoDialogeMenu = new GameObject("Menu");
        dialoge.infoDialogeMenu.SetActive(false);
        return dialoge;
    }

    [Fact]
    public void ShowsAMessageAndHidesIt()
    {
        InfoDialoge dialoge = Dialoge();
        dialoge.ShowInformation("Hello");
        Assert.Equal("Hello", dialoge.infoText.text);
        Assert.True(dialoge.infoDialogeMenu.activeSelf);
        dialoge.HideDialoges();
        Assert.False(dialoge.infoDialogeMenu.activeSelf);
    }

    [Fact]
    public void ListFormHidesEveryPanelAndEmptiesTheCallersList()
    {
        InfoDialoge dialoge = Dialoge();
        List<GameObject> panels = new List<GameObject> { new GameObject("A"), new GameObject("B") };
        dialoge.ShowInformation("Done", panels);
        // The panels are kept in locals because HideDialoges is expected to empty the caller's
        // list.
        GameObject a = panels[0], b = panels[1];
        dialoge.HideDialoges();
        Assert.False(a.activeSelf);
        Assert.False(b.activeSelf);
        Assert.Empty(panels);
    }
}
