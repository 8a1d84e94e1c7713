/*
 * Walks the menu and its screens through click, press and wait commands, comparing shown texts
 * with the English and Chinese translation files. It covers where each button leads and back, the
 * delayed quit, settings stored only through Back, and the score table's defaults and merging.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuScreenTests : GameTest {

    [Fact]
    public void EachMenuButtonOpensItsScene() {
        StartToMenu();
        string[] scenes = { "SCN4-Howto", "SCN5-Settings", "SCN6-Credits", "SCN7-Scores" };
        // Buttons 1 to 4 map to scenes[i - 1], so MenuButton3 opens SCN6-Credits, and Return comes
        // back each time.
        for (int i = 1; i <= 4; i++) {
            Do("click MenuButton" + i, "wait 1");
            Assert.Equal(scenes[i - 1], Scene);
            Do("press Return", "wait 1");
            Assert.Equal("SCN2-Menu", Scene);
        }

        Do("click MenuButton0", "wait 1");
        Assert.Equal("SCN3-Play", Scene);


        Engine.Reset();
        StartToMenu();
        // At 0.3 seconds the quit scene is up but quitting is not yet requested; after another
        // second it is, and the last line written is quit.
        Do("click MenuButton5", "wait 0.3");
        Assert.Equal("SCN8-Quit", Scene);
        Assert.False(Engine.QuitRequested, "waits half a second");
        Do("wait 1");
        Assert.True(Engine.QuitRequested);
        Assert.EndsWith("quit" + System.Environment.NewLine, output.ToString());
    }

    [Fact]
    public void HowToAndCreditsShowTheirFilesAndGoBack() {
        StartToMenu();
        Do("click MenuButton1", "wait 1");
        // Lines drops empty lines, so indices count only non-empty ones: title, back label, four
        // sign texts, then instruction lines from index 6.
        string[] howTo = Lines("EN/3-howtoplay");
        Assert.Equal(howTo[0], TextOf("HowToTitle"));
        Assert.Equal(howTo[1], TextOf("BackButton"));
        for (int i = 0; i < 4; i++) {
            Assert.Equal(howTo[2 + i], TextOf("Sign" + i));
        }
        Assert.All(howTo.Skip(6), line => Assert.Contains(line, TextOf("InstructionsText")));
        Do("click BackButton", "wait 1");
        Assert.Equal("SCN2-Menu", Scene);

        Do("click MenuButton3", "wait 1");
        string[] credits = Lines("EN/5-credits");
        Assert.Equal(credits[0], TextOf("CreditsTitle"));
        Assert.Equal(credits[1], TextOf("BackButton"));
        Assert.All(credits.Skip(2), line => Assert.Contains(line, TextOf("CreditsText")));
        Do("press Return", "wait 1");
        Assert.Equal("SCN2-Menu", Scene);
        Do("click MenuButton3", "wait 1", "click BackButton", "wait 1");
        Assert.Equal("SCN2-Menu", Scene);
    }

    [Fact]
    public void SettingsShowStoredChoicesAndStoreChangesOnlyThroughBack() {
        // Language 1 is English, so StartToLanguage lands on the menu; difficulty 1 shows
        // ToggleEasy1 on, while ToggleEasy0, labelled Hard, stores 2 when chosen.
        File.WriteAllText(prefsFile, "Language\tint\t1\nDifficulty\tint\t1\n");
        StartToLanguage();
        Do("click MenuButton2", "wait 1");
        Assert.Equal("Window size", TextOf("WindowSizeLabel"));
        Assert.Equal("Hard", TextOf("ToggleEasy0"));
        Assert.True(On("ToggleEnglish") && On("ToggleEasy1") && !On("ToggleEasy2"));

        Do("click ToggleChinese", "click ToggleEasy0", "click BackButton", "wait 1");
        Assert.Equal((2, 2), (GameData.languageSetTo, GameData.difficultySetTo));
        Assert.Contains("Language\tint\t2\nDifficulty\tint\t2", File.ReadAllText(prefsFile));
        Assert.Equal(Lines("ZH/0-mainmenu")[0], TextOf("MenuButton0"));

        Do("click MenuButton2", "wait 1");
        Assert.Equal("设置", TextOf("SettingsTitle"));
        Assert.True(On("ToggleChinese") && On("ToggleEasy0") && !On("ToggleEnglish"));
        // These changes are left by Return, not Back, so GameData and the file keep 2 and 2.
        Do("click ToggleEnglish", "click ToggleEasy2", "press Return", "wait 1");
        Assert.Equal("SCN2-Menu", Scene);
        Assert.Equal((2, 2), (GameData.languageSetTo, GameData.difficultySetTo));
        Assert.Contains("Language\tint\t2\nDifficulty\tint\t2", File.ReadAllText(prefsFile));
    }

    static bool On(string toggle) => GameObject.Find(toggle).GetComponent<UnityEngine.UI.Toggle>().isOn;

    [Fact]
    public void ScoresShowDefaultsAndMergeAFinishedGamesScoreInOrder() {
        StartToMenu();
        Do("click MenuButton4", "wait 1");
        Assert.Equal(Lines("EN/4-scores"), new[] { TextOf("ScoresTitle"), TextOf("BackButton"), TextOf("HighScoresHeading") });
        Assert.Equal(new[] { "Mickey", "Minnie", "Donald", "Pluto", "Snoopy" }, Names());
        Assert.Equal(new[] { 1, 5, 5, 3, 3 }, Glasses());
        Assert.Equal(25, GameData.minScore);

        GameData.thePlayerName = "Ann";
        GameData.thePlayerScore = 12;
        Do("press Return", "wait 1", "click MenuButton4", "wait 1");
        // Scores rank lowest first: the new 12 fits between 10 and 15, so it takes row 2 and the
        // old 25 drops off the end.
        Assert.Equal(new[] { "Mickey", "Minnie", "Ann", "Donald", "Pluto" }, Names());
        string prefs = File.ReadAllText(prefsFile);
        int[] saved = Enumerable.Range(0, 5).Select(i => PlayerPrefs.GetInt("HSS" + i)).ToArray();
        Assert.Equal(new[] { 5, 10, 12, 15, 20 }, saved);
        Assert.Contains("HSN2\tstring\tAnn", prefs);
        Assert.Null(GameData.thePlayerName);

        GameData.thePlayerName = "Bob";
        GameData.thePlayerScore = 20;
        Do("press Return", "wait 1", "click MenuButton4", "wait 1");
        // A score of 20 only ties the last row, so the table and the whole file stay as they were.
        Assert.Equal(new[] { "Mickey", "Minnie", "Ann", "Donald", "Pluto" }, Names());
        Assert.Equal(prefs, File.ReadAllText(prefsFile));
    }

    static string[] Names() =>
        Enumerable.Range(0, 5).Select(row => TextOf("Row" + row)).ToArray();

    /// <summary>
    /// Each row's glass holder has six children with exactly one active, and Single throws
    /// otherwise; the active child's index is the count.
    /// </summary>
    static int[] Glasses() => Enumerable.Range(0, 5).Select(row => {
        Transform glass = GameObject.Find("Row" + row).transform.GetChild(0).GetChild(1);
        return Enumerable.Range(0, 6).Single(i => glass.GetChild(i).gameObject.activeSelf);
    }).ToArray();
}
