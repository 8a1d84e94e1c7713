/*
 * Drives the game from launch through the intro and the language chooser, by stepping frames
 * directly and through the program's text commands. One test follows the intro letters and the
 * rain-end event, and reaches the chooser by Space or by Continue. The other picks Chinese, checks
 * the stored choice, and restarts with a language already stored to skip the chooser.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class IntroAndLanguageTests : GameTest {

    [Fact]
    public void IntroWaitsForItsContinueTextThenSpaceOrContinueOpensTheChooser() {
        int rainsEnded = 0;
        // The event is static, so the handler is removed again before the assertions to keep it
        // out of later tests.
        IntroFruitSpawner.AllFruitsDown countRainEnd = () => rainsEnded++;
        IntroFruitSpawner.onAllFruitsDown += countRainEnd;
        StartGame();

        // Each letter's first jump takes it to the right spawn point at x 12.3, then one step on.
        var firstJumpX = new Dictionary<string, float>();
        for (int frame = 0; frame < 60 * 10; frame++) {
            Engine.Step();
            // TryAdd records only the x from the first frame on which a letter is scaled below 1;
            // later frames never overwrite it.
            foreach (GameObject letter in Engine.Objects.Where(go => go.name.StartsWith("Letter") && go.transform.localScale.x < 1)) {
                firstJumpX.TryAdd(letter.name, letter.transform.position.x);
            }
        }
        Assert.Equal(new[] { "LetterEfe", "LetterEre" }, firstJumpX.Keys.OrderBy(n => n));
        Assert.All(firstJumpX.Values, x => Assert.InRange(x, 12.35f, 12.5f));

        Do("press Space", "wait 1");
        Assert.Equal("SCN0-Intro", Scene);

        Do("wait 40");
        IntroFruitSpawner.onAllFruitsDown -= countRainEnd;
        Assert.Equal(1, rainsEnded);
        Assert.Equal("press SPACE or click Continue - 按空格键", TextOf("MessageText"));
        Do("press Space");
        Assert.Equal("SCN1-LanguageChooser", Scene);

        // A reset and a second start in the same test check the Continue button path from a fresh
        // intro.
        Engine.Reset();
        StartGame();
        Do("wait 40", "click Continue", "wait 1");
        Assert.Equal("SCN1-LanguageChooser", Scene);
        Assert.Equal("English", TextOf("ButtonEnglish"));
        Assert.Equal("中文", TextOf("ButtonChinese"));
    }

    [Fact]
    public void ChineseOpensChineseMenuAndIsStoredAndAStoredLanguageSkipsTheChooser() {
        StartToLanguage();
        Do("click ButtonChinese", "wait 1");
        Assert.Equal("SCN2-Menu", Scene);
        string[] zh = Lines("ZH/0-mainmenu");
        Assert.Equal(zh[6], TextOf("MenuTitle"));
        for (int i = 0; i < 6; i++) {
            Assert.Equal(zh[i], TextOf("MenuButton" + i));
        }
        // Chinese is stored as Language 2, and the later restart seeds 1, which reaches the
        // English menu.
        Assert.Contains("Language\tint\t2", File.ReadAllText(prefsFile));

        Engine.Reset();
        File.WriteAllText(prefsFile, "Language\tint\t1\n");
        StartGame();
        Do("wait 40", "press Space");
        GameObject loading = Engine.Objects.First(go => go.name == "Loading");
        GameObject chooser = Engine.Objects.First(go => go.name == "LanguageChooser");
        Engine.Step();
        Assert.True(loading.activeSelf, "loading view shown");
        Assert.False(chooser.activeSelf, "chooser hidden");
        Assert.Equal("SCN2-Menu", Scene);
        Do("wait 1");
        Assert.Equal("Play", TextOf("MenuButton0"));
    }
}
