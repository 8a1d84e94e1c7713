using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameData : MonoBehaviour {

    // Bool to say that all scenes have been loaded and are ready to load
    // PreloadScene.cs
    public static bool readyToStart = false;

    // Bool to say that the player wants to go from the splash screen to the languages chooser
    // Splash.cs
    public static bool clickContinueToLang = false;

    // Bool to say the game is ready to quit
    // QuitControl.cs
    public static bool readyToQuit = false;

    // Bool to say the menu is ready to be shown
    public static bool readyToShowMenu = false;

    public List<UnityEngine.SceneManagement.Scene> gameScenes;

    // Used by playLevel
    public static int languageSetTo;
    public static int difficultySetTo;

    // Used to Save

    public static int wrongFruitsGrabbed;
    public static int goodFruitsFallen;
    public static int hitOnHeadFruits;
    public static int totalScore;

    public int stWrongFruitsGrabbed;
    public int stGoodFruitsFallen;
    public int stHitOnHeadFruits;
    public int stTotalScore;
    public int stMinScore;
    public int stlanguageChosen;
    public int stdifficultyChosen;

    public string stPlayerName;
    public int stPlayerScore;

    // High scores - EndGameManager.cs, GameManager.cs
    public static string thePlayerName;
    public static int thePlayerScore;

    // Score to be in top scores - EndGameManager.cs, GameManager.cs
    public static int minScore;

    // ~~~~~~~~~~~~~~~~~~~~~ TRANSLATIONS ~~~~~~~~~~~~~~~~~~~~~~~~~~

    // PlayLevelChinese.cs / GrabFruits.cs
    public static string playLevelLevel;

    // PlayLevelChinese.cs / GrabFruits.cs
    public static string playLevelGrab;

    // PlayLevelChinese.cs / EndGameManager.cs
    public static string playLevelGameOver;

    // PlayLevelChinese.cs / EndGameManager.cs
    public static string playLevelEnterName;

    // PlayLevelChinese.cs / EndGameManager.cs
    public static string playLevelContinue;

    // PlayLevelChinese.cs / PlayScoreManager.cs
    public static string playLevelComplete;

    // PlayLevelChinese.cs
    public static string playLevelSpaceBar;



    public static bool isDaytimeOrNighttime = true;

    // Use this for initialization
    void Start () {

        // Read once here, so a high-score table saved later is not reflected until Start runs
        // again.
        minScore = GetMinScore();

        // Setting this to false on start, so it wont have any old data left from an old level
        readyToStart = false;
        clickContinueToLang = false;
        readyToShowMenu = false;


        // ~~~~~~~~~~~~~~~~~~~~ GAME DATA ~~~~~~~~~~~~~~~~~

        languageSetTo = CheckSetLanguage();
        difficultySetTo = CheckDifficulty();
    }

    // Update is called once per frame
    void Update () {
        // Copies the statics into instance fields every frame so the current values show in the
        // Inspector.
        stGoodFruitsFallen = goodFruitsFallen;
        stHitOnHeadFruits = hitOnHeadFruits;
        stWrongFruitsGrabbed = wrongFruitsGrabbed;
        stMinScore = minScore;
        // The total is the sum of the three counters, e.g. 2 wrong grabs + 3 fallen + 1 head hit =
        // 6.
        totalScore = goodFruitsFallen + hitOnHeadFruits + wrongFruitsGrabbed;
        stTotalScore = totalScore;
        stdifficultyChosen = difficultySetTo;
        stlanguageChosen = languageSetTo;
        stPlayerName = thePlayerName;
        stPlayerScore = thePlayerScore;

    }

    int CheckSetLanguage() {

        // With no saved key, language 0 is used and difficulty 0 is used.
        if (PlayerPrefs.HasKey("Language")) {
            return PlayerPrefs.GetInt("Language");
        }
        else {
            return 0;
        }
    }

    int CheckDifficulty() {

        if (PlayerPrefs.HasKey("Difficulty")) {
            return PlayerPrefs.GetInt("Difficulty");
        }
        else {
            return 0;
        }
    }

    public void ResetScore() {
        thePlayerName = null;
        // After a reset, the held score is 1000, not zero.
        thePlayerScore = 1000;

        stPlayerName = string.Empty;
        stPlayerScore = 1000;

        stGoodFruitsFallen = 0;
        stWrongFruitsGrabbed = 0;
        stHitOnHeadFruits = 0;
        stTotalScore = 0;
        
    }

    int GetMinScore() {

        string HSN = "HSN";
        string HSS = "HSS";

        int[] myScore = new int[5];
        string StartPosition = HSN + "0";

        // Only HSN0 is checked. If it exists, all five HSS keys are read, and any missing one
        // reads as 0.
        if (!PlayerPrefs.HasKey(StartPosition)) {
            // 250 is the threshold whenever no score table has been saved.
            return 250;
        }

        else {
            for (int i = 0; i <= 4; i++) {
                string playerScoreKey = HSS + i.ToString();
                myScore[i] = PlayerPrefs.GetInt(playerScoreKey);
            }

            // Returns the largest of HSS0 to HSS4, e.g. 40, 90, 10, 60 and 20 give 90.
            return Mathf.Max(myScore[0], Mathf.Max(myScore[1], Mathf.Max(myScore[2], Mathf.Max(myScore[3], myScore[4]))));

        }

    }
}
