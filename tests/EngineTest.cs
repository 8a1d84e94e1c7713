using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, its own preferences file and the game's statics as a
/// fresh start leaves them, and fails if a script threw.
/// </summary>
public abstract class EngineTest : IDisposable {
    protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    protected EngineTest() {
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefsFile);
        Engine.Reset();
        Engine.Output = TextWriter.Null;
        UnityEngine.Random.InitState(7);
        GameData.readyToQuit = false;
        GameData.thePlayerName = null;
        GameData.languageSetTo = 0;
        GameData.difficultySetTo = 0;
        MainMenuManager.thisSelectedMenu = 9;
    }

    public void Dispose() {
        string[] thrown = Engine.Exceptions.ToArray();
        Engine.Reset();
        File.Delete(prefsFile);
        Assert.Empty(thrown);
    }
}
