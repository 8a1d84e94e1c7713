using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>Runs the game the way the example does: its scenes, its commands.</summary>
public abstract class GameTest : EngineTest {
    protected readonly StringWriter output = new StringWriter();

    protected void StartGame() => Program.Start(output);

    protected void Do(params string[] commands) {
        foreach (string command in commands) {
            Program.Execute(command, output);
        }
    }

    /// <summary>From the intro to the language chooser, or past it when a language is stored.</summary>
    protected void StartToLanguage() {
        StartGame();
        Do("wait 40", "press Space", "wait 1");
    }

    protected void StartToMenu() {
        StartToLanguage();
        Do("click ButtonEnglish", "wait 1");
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>Runs frames until the condition holds; false if it did not within the time.</summary>
    protected static bool WaitUntil(System.Func<bool> condition, float seconds) {
        for (int frame = 0; frame < seconds * 60; frame++) {
            if (condition()) {
                return true;
            }
            Engine.Step();
        }
        return condition();
    }

    protected static bool Active(string name) => GameObject.Find(name) != null;

    protected static string TextOf(string name) => GameObject.Find(name).GetComponentInChildren<Text>().text;

    protected static string[] Lines(string file) =>
        File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Assets/Resources/Translations", file + ".txt"))
            .Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l != "").ToArray();
}
