using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a release player on a new device: its own data folder, and what reaches the console kept.
public abstract class EngineTest
{
    protected readonly StringWriter console = new StringWriter();

    protected EngineTest()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Debug.isDebugBuild = false;
        Console.SetOut(console);
    }

    // The menu scene's objects, as the start adds them
    protected static void BuildMenu()
    {
        GameObject menu = new GameObject("Menu");
        menu.AddComponent<MenuPlayerprefs>();
        menu.AddComponent<MenuBackController>();
        menu.AddComponent<MenuUIController>();
    }
}
