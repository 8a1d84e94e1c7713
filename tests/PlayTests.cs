/*
 * Plays levels through commands and direct frame steps, judging outcomes from GameData statics and
 * scene objects. StartPlay reaches the play scene at a chosen level, FallingFruits counts fruit in
 * flight, and WaitUntil bounds each wait in game seconds. The tests cover level completion, head
 * hits and missed fruit, a full game's ending, pausing, drop intervals per difficulty and the
 * background for each level.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest {

    void StartPlay(int startLevel = 1, string language = "ButtonEnglish") {
        StartToLanguage();
        Do("click " + language, "wait 1", "click MenuButton0");
        GameObject.Find("LevelManager").GetComponent<PlayLevelManager>().startLevel = startLevel;
        Engine.Step();
    }

    static PlayLevelManager Manager => GameObject.Find("LevelManager").GetComponent<PlayLevelManager>();

    static IEnumerable<GameObject> FallingFruits =>
        Engine.Objects.Where(go => go.activeInHierarchy && (go.tag == "Fruit" || go.tag == "GoodFruit"));

    [Fact]
    public void StandingStillCompletesLevelOneAndSpaceStartsLevelTwo() {
        StartPlay();
        PlayLevelPanel panel = GameObject.FindGameObjectWithTag("PanelLevelNumber").GetComponent<PlayLevelPanel>();
        Assert.Equal("Level", TextOf("LevelText"));
        Assert.Equal(1, GameObject.Find("FruitSlot").transform.childCount);
        Assert.True(GameObject.Find("Digit1") != null);
        Assert.Equal(panel.goodFruitType, GameObject.FindGameObjectWithTag("PlayFruitThrower").GetComponent<PlayFruitSpawner>().myGoodFruitType);

        // No fruit at 6.5 seconds but some within the next second puts the first drop between 6.5
        // and 7.5 seconds in.
        Do("wait 6.5");
        Assert.Empty(FallingFruits);
        Assert.True(WaitUntil(() => FallingFruits.Any(), 1f), "fruit drops after the thrower's wait");

        Assert.True(WaitUntil(() => Active("ContinueDialog"), 120f), "nine good fruits caught");
        Assert.True(GameObject.Find("ContinueDialog").GetComponent<AudioSource>().isPlaying, "level-complete sound");
        // The Replace calls make the line break visible: the text must hold a line feed followed
        // by a carriage return.
        Assert.Equal("Level complete!\\n\\rPress SPACE for the next level", TextOf("ContinueText").Replace("\n", "\\n").Replace("\r", "\\r"));
        Assert.Equal(0, GameData.goodFruitsFallen);
        // Standing still catches every good fruit, so none fall, but wrong fruit are caught too.
        Assert.True(GameData.wrongFruitsGrabbed > 0, "a wrong fruit caught counts");

        Do("press Space");
        Assert.False(Active("ContinueDialog"));
        Assert.Equal(2, Manager.levelID);
        Assert.True(WaitUntil(() => Active("PanelLevelInfo") && TextOf("LevelTitle") == "Level 2", 10f));
        Assert.Equal("2", TextOf("LevelNumber"));
        // FilledSlots counts the slots holding a fruit, and level 2 expects two.
        Assert.Equal(2, GameObject.Find("LevelFruits").FilledSlots());
    }

    [Fact]
    public void MovingAwayLetsGoodFruitFallAndTheHeadCountsHits() {
        StartPlay();
        Do("hold RightArrow 0.2");
        Assert.True(WaitUntil(() => GameData.hitOnHeadFruits > 0, 20f), "a fruit on the head");
        Assert.Equal(0, GameData.wrongFruitsGrabbed);

        Do("hold LeftArrow 0.6");
        Assert.True(WaitUntil(() => GameData.goodFruitsFallen > 0, 20f), "a good fruit fell");
        int hits = GameData.hitOnHeadFruits;
        // After moving left, ten more seconds must add no head hit and no wrong catch.
        Do("wait 10");
        Assert.Equal(hits, GameData.hitOnHeadFruits);
        Assert.Equal(0, GameData.wrongFruitsGrabbed);
    }

    [Fact]
    public void AWholeGameEndsWithTheNamePromptWhenTheScoreMakesTheTable() {
        // Seeds a table of P0 to P4 scoring 100 to 500, so a whole game is expected to score low
        // enough to enter it.
        File.WriteAllText(prefsFile, string.Concat(Enumerable.Range(0, 5).Select(i =>
            $"HSN{i}\tstring\tP{i}\nHSS{i}\tint\t{100 * (i + 1)}\n")));
        StartPlay();
        // Levels 1 to 8 each end at the continue dialog, while level 9 leads to the end screen
        // instead.
        for (int level = 1; level < 9; level++) {
            Assert.True(WaitUntil(() => Active("ContinueDialog"), 150f), "level " + level + " done");
            Do("press Space");
        }
        Assert.True(WaitUntil(() => Active("EndGameScreen"), 150f), "end screen");
        Do("wait 1");
        Assert.True(GameData.totalScore <= GameData.minScore);
        Assert.Equal("Enter your name", TextOf("Prompt"));
        Assert.False(Active("ContinueHolder"));

        Do("type Zoe", "click Continue", "wait 1");
        Assert.Equal("SCN7-Scores", Scene);
        Assert.Contains("Zoe", Enumerable.Range(0, 5).Select(row => TextOf("Row" + row)));

        // The second run has no prefs file, starts at level 9 in Chinese and sets wrong catches to
        // 1000, expecting game over with no name input.
        Engine.Reset();
        File.Delete(prefsFile);
        StartPlay(9, "ButtonChinese");
        GameData.wrongFruitsGrabbed = 1000;
        Assert.True(WaitUntil(() => Active("EndGameScreen"), 150f), "end screen");
        Do("wait 1");
        Assert.False(Active("PlayerNameInput"));
        string[] zh = Lines("ZH/2-play");
        Assert.Equal(zh[4], TextOf("GameOverText"));
        Assert.Equal(zh[6], TextOf("Continue"));
        Do("click Continue", "wait 1");
        Assert.Equal("SCN7-Scores", Scene);
    }

    [Fact]
    public void EscapePausesContinueResumesAndQuitEndsTheGame() {
        StartPlay();
        // Escape pauses two seconds in; the next eight seconds pass with time at scale 0 and no
        // fruit dropped.
        Do("wait 2", "press Escape", "wait 8");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Active("PausePanel"));
        Assert.Empty(FallingFruits);
        Do("click PauseContinue");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("PausePanel"));
        // About 4.5 seconds of the thrower's first wait remain after the 2 already spent.
        Assert.True(WaitUntil(() => FallingFruits.Any(), 6f), "drops start after the rest of the wait");

        Do("press Escape", "wait 0.1");
        var dropped = new HashSet<GameObject>(FallingFruits);
        Do("wait 5");
        // The same set of fruit after five paused seconds means none were added and none landed.
        Assert.Equal(dropped, FallingFruits.ToHashSet());
        Do("click PauseContinue");
        Assert.True(WaitUntil(() => FallingFruits.Any(fruit => !dropped.Contains(fruit)), 3f), "drops go on after the pause");

        Do("press Escape", "click PauseQuit", "wait 0.1");
        Assert.Equal("SCN8-Quit", Scene);
        Do("wait 1");
        Assert.True(Engine.QuitRequested);
    }

    [Theory]
    [InlineData(0, 2f)]
    [InlineData(1, 1.5f)]
    [InlineData(2, 1f)]
    public void ThrowerDropsAtItsDifficultysIntervalAndNeverCountsTheGoodFruitAsWrong(int difficulty, float interval) {
        StartToMenu();
        GameData.difficultySetTo = difficulty;
        Do("click MenuButton0", "wait 0.1");
        PlayFruitSpawner thrower = GameObject.FindGameObjectWithTag("PlayFruitThrower").GetComponent<PlayFruitSpawner>();
        Assert.Equal(8, thrower.hereFruitID.Count);
        Assert.DoesNotContain(thrower.myGoodFruitType, thrower.hereFruitID);

        var seen = new HashSet<GameObject>();
        var dropped = new List<float>();
        for (int frame = 0; frame < 60 * 14; frame++) {
            Engine.Step();
            // HashSet.Add is true only the first time, so each fruit's drop time is recorded once.
            foreach (GameObject fruit in FallingFruits.Where(seen.Add)) {
                dropped.Add(Time.realtimeSinceStartup);
            }
        }
        Assert.True(dropped.Count >= 3);
        for (int i = 1; i < dropped.Count; i++) {
            // Gaps are checked to one decimal: 2, 1.5 or 1 seconds for difficulty 0, 1 or 2.
            Assert.Equal(interval, dropped[i] - dropped[i - 1], 1);
        }
    }

    [Fact]
    public void BackgroundFollowsTheLevel() {
        StartPlay();
        string[] expected = {
            "1:", "2: Etna Crab Boat", "3: Sheep", "4: Etna", "5:", "6: IcelandCabin", "7:", "8: Ancient Rabbit", "9:",
        };
        foreach (string line in expected) {
            Manager.levelID = int.Parse(line.Split(':')[0]);
            Engine.Step();
            string shown = string.Join(" ", new[] { "Etna", "Ancient", "IcelandCabin", "Crab", "Sheep", "Rabbit", "Boat" }.Where(Active));
            // TrimEnd turns a level with no props, such as "1: ", into "1:"; prop names follow the
            // array's order, not the scene's.
            Assert.Equal(line, (Manager.levelID + ": " + shown).TrimEnd());
            Assert.Equal("Landscape" + Manager.levelID, GameObject.Find("LandscapePlace").GetComponent<SpriteRenderer>().sprite.name);
        }
    }
}

static class Counting {
    /// <summary>
    /// Counts the direct children that have children of their own: a row of three slots, two of
    /// them holding a fruit, gives 2.
    /// </summary>
    public static int FilledSlots(this GameObject row) =>
        Enumerable.Range(0, row.transform.childCount).Count(i => row.transform.GetChild(i).childCount > 0);
}
