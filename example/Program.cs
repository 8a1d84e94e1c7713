using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the game as Unity would, in SCN0-Intro, and reads one command a line:
/// wait S, press KEY, hold KEY S, click NAME, type TEXT, show. End of input ends the program.
/// </summary>
public static class Program {

    public static void Main() {
        Start(Console.Out);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
            Execute(line, Console.Out);
        }
    }

    /// <summary>Registers the scenes and loads the first one, which holds GameManager.</summary>
    public static void Start(TextWriter output) {
        Engine.Output = output;
        Engine.SceneLoaded = name => output.WriteLine("scene " + name);
        Scenes.Register();
        Engine.LoadFirstScene("SCN0-Intro");
    }

    public static void Execute(string line, TextWriter output) {
        int hash = line.IndexOf('#');
        string[] words = (hash >= 0 ? line.Substring(0, hash) : line).Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) {
            return;
        }
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0]) {
            case "wait":
                Engine.Run(Seconds(argument));
                break;
            case "press":
                Hold(Key(argument), 0f);
                break;
            case "hold":
                string[] keyAndTime = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                Hold(Key(keyAndTime[0]), Seconds(keyAndTime[1]));
                break;
            case "click":
                Click(argument, output);
                break;
            case "type":
                InputField field = Engine.Objects.Select(go => go.GetComponent<InputField>()).FirstOrDefault(f => f != null && f.isActiveAndEnabled);
                if (field == null) {
                    output.WriteLine("nothing to type into");
                    break;
                }
                field.text = argument;
                field.onEndEdit.Invoke(argument);
                Engine.Step();
                break;
            case "show":
                Show(output);
                break;
            default:
                output.WriteLine("unknown command: " + words[0]);
                break;
        }
        if (Engine.QuitRequested) {
            output.WriteLine("quit");
        }
    }

    static float Seconds(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static KeyCode Key(string name) => Enum.Parse<KeyCode>(name, true);

    // The key is down for one frame, or for the given seconds, and up on the next.
    static void Hold(KeyCode key, float seconds) {
        Engine.KeysDown.Add(key);
        Engine.Step();
        Engine.Run(seconds);
        Engine.KeysDown.Remove(key);
        Engine.Step();
    }

    static void Click(string name, TextWriter output) {
        GameObject target = GameObject.Find(name);
        Button button = target?.GetComponent<Button>();
        Toggle toggle = target?.GetComponent<Toggle>();
        if (button != null && button.isActiveAndEnabled) {
            button.onClick.Invoke();
        } else if (toggle != null && toggle.isActiveAndEnabled) {
            // A toggle that is on stays on inside a group that allows no switching off.
            toggle.isOn = !toggle.isOn || (toggle.group != null && !toggle.group.allowSwitchOff);
        } else {
            output.WriteLine("no active button or toggle named " + name);
            return;
        }
        Engine.Step();
    }

    /// <summary>Every active text, then every active button, toggle and input field, with its path.</summary>
    static void Show(TextWriter output) {
        var active = Engine.Objects.Where(go => go.activeInHierarchy).ToList();
        foreach (GameObject go in active) {
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled) {
                var lines = Regex.Split(text.text ?? "", "\r\n|\n|\r").Where(l => l.Trim() != "");
                output.WriteLine(Path(go) + ": " + string.Join(Environment.NewLine + "    ", lines));
            }
        }
        foreach (GameObject go in active) {
            if (go.GetComponent<Button>() != null) {
                output.WriteLine(Path(go) + " [button]");
            }
            if (go.GetComponent<Toggle>() is Toggle toggle) {
                output.WriteLine(Path(go) + (toggle.isOn ? " [toggle on]" : " [toggle off]"));
            }
            if (go.GetComponent<InputField>() != null) {
                output.WriteLine(Path(go) + " [input]");
            }
        }
    }

    static string Path(GameObject go) =>
        go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
}
