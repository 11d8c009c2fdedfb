/*
 * Load clears PlayerPrefs and loads scene 0 from a build list made of the given actions, so each
 * action's position is its build index. Run then steps the engine in 0.1 s frames. Output
 * redirects Console.Out around an action and returns what it wrote. Add and Splash create
 * components on fresh objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Does Unity's part for the tests: clean PlayerPrefs, scenes built in code, frames of 0.1 s.
static class Game
{
    public static void Load(params Action[] scenes)
    {
        // Cleared before loading so that builders and scene code start from empty stored data.
        PlayerPrefs.DeleteAll();
        SceneManager.buildList = new List<Action>(scenes);
        SceneManager.LoadScene(0);
    }

    public static void Run(float seconds)
    {
        // The 0.05 margin absorbs float drift so the frame count rounds to seconds / 0.1:
        // Run(0.1f) gives one frame, Run(4) forty and Run(0) none.
        for (float t = 0; t < seconds - 0.05f; t += 0.1f)
        {
            Engine.Tick(0.1f);
        }
    }

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            // Restored in finally so that an action that throws does not leave the console
            // redirected for later tests.
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// Fills every object the Splash refers to, including an InfoDialoge with its own text and
    /// menu.
    /// </summary>
    public static Splash Splash()
    {
        Splash splash = Add<Splash>("Splash");
        splash.gdprPanel = new GameObject("GDPR");
        splash.adsManager = new GameObject("Ads");
        splash.noAdsPanel = new GameObject("NoAds");
        splash.noAdsButton = new GameObject("NoAdsButton");
        splash.infoDialoge = Add<InfoDialoge>("Info");
        splash.infoDialoge.infoText = Add<Text>("InfoText");
        splash.infoDialoge.infoDialogeMenu = new GameObject("InfoMenu");
        splash.loadingScreen = new GameObject("Loading");
        splash.loadingRadial = Add<Image>("Radial");
        splash.loadingText = Add<Text>("LoadingText");
        return splash;
    }
}
