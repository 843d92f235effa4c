using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a first launch: its own save folder, no objects, the clock at zero and running.
public static class Fresh
{
    public static string Start()
    {
        // A new folder per call means no save from an earlier test can leak in.
        string dir = Path.Combine(Path.GetTempPath(), "zombie-test-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_SAVE_DIR", dir);
        // This has to run after the variable is set, so that the reload reads the new, empty
        // folder.
        Restart();
        PlayerLoop.Unload();
        foreach (GameObject go in PlayerLoop.AllObjects()) UnityEngine.Object.DestroyImmediate(go);
        Time.timeScale = 1f;
        Time.time = Time.unscaledTime = 0f;
        ConfigGame.isEndlessMode = false;
        AudioSource.played.Clear();
        Application.quitRequested = false;
        Config.isNewTut = false;
        Config.indexNewTut = 0;
        Config.countMapScreen = 0;
        Host.UseResources();
        return dir;
    }

    // A restart of the game: what is in memory is forgotten and read again from the save folder.
    public static void Restart()
    {
        PlayerPrefs.Reload();
        SaveLoadStateGame.Reload();
        Prefs.Reload();
    }
}
