using UnityEngine;
using System.Text.RegularExpressions;
using UnityEngine.UI;

/// <summary>
/// PlayLevelManager is behaviour responsible for contructing scene at game start and level ups and spawns objects according to Level status.
/// It is probably the biggest quirks around here.
/// Most of this script is for loading level number and informing the client what she is down to. LevelComplete and spacebar panel should not even be on screen,
/// but destroys themselves based on behaviours on the prefabs.
/// I find it not very passing to the situation, but kind of cute, that the easest way to get a player out of Wonderland and to Play scene is by a cutscene turntable. Enjoy.
/// </summary>


public class PlayLevelManager : MonoBehaviour
{

    public bool changeLevel;  //Switched off a little unreliable, forcing level to change on spacebar.
    public bool showPlayPanel;  //Info dialog.
    public bool showLevelPanel;  //Reminder.
    public bool startThrowingFruits;  //Flag that it's time to repeatedly start dropping stuff.
    public bool isDaytime;  //Whim.
    public bool readyTostartLevel;
    public bool isGameOver;  //On client-side, after levelUp.

    public int startLevel = 1;  //For debugging or cheaters, which level to start in at start.  
    public int levelID;  //Counting Levels

    int maxLevel = 9;  //Level that client needs to complete to finish game.


    public Transform myTransform;  //ThisGameObject.
    public Transform myLevelTransform;  //Level transform where LevelNumber dialog will be placed.
    public Transform myFruitTTransform;  //FruitThrowerLocator transform, where FruitThrower will be placed.
    public Transform myLevelInfoTransform;  //LevelInfoTransform locator where LevelInfo button will be placed.
    public Transform myPlayerTransform;  //Transform where player will be placed at level start.
  
    public GameObject myFruitThrower;  //FruitThrower prefab that will drop stuff by coordinates of activation bar.
    public GameObject myPanelLevelInfo;  //PanelLevelInfo prefab holding outcome of level, reminder of spacebar.
    public GameObject myPanelLevelNumber;  //PanelLevelNumber dialog prefab that will inform client of level start.
    public GameObject myAstroLocator;  //Transform for Sun or Moon.
    public GameObject mySkyLocator;  //Transform for sky.
    public GameObject myPlayer;  //Player prefab that player is placed directly over a new level.
    public GameObject myPlayerLocator;  //Transform where player is placed directly at new level start.
    public GameObject myFruitThrowerLocator;  //Transform where fruit is spawned from.
    public GameObject endGame;  //Final level dialog.
    public GameObject nextLevel;  //Reminder in spacebar text.
    public GameObject mySkyDay;  //Transform for blue sky for daytime.
    public GameObject mySkyNight;  //Transform for black sky for nighttime
    public GameObject mySun;  //Spinning Sun.
    public GameObject myMoon;  //Hanging Moon.

    public GrabFruits grabFruits;  //Upon game over.
    public GameObject theFruitGrabber;  //Upon game over.

    public TextAsset thisTextAsset;  //Translations.
    string[] myMenuTexts;  //LevelNumber language.

    void Start()
    {
        // Reset comes first so game data is cleared before the first level is built.
        ResetPlay();
        myTransform = this.transform;  //Initiate scene.
        nextLevel = myTransform.GetChild(3).gameObject;
        myAstroLocator = GameObject.Find("AstroLocator");
        mySkyLocator = GameObject.Find("SkyLocator");
        myFruitThrowerLocator = GameObject.Find("FruitThrowerLocator");
        // The locator is looked up by the name PLayerLocator with that capital L; a renamed object
        // gives null here.
        myPlayerLocator = GameObject.Find("PLayerLocator");
        myLevelTransform = myTransform.GetChild(0).transform;
        myLevelInfoTransform = myTransform.GetChild(1).transform;
        myFruitTTransform = myTransform.GetChild(2).transform;
        myPlayerTransform = GameObject.Find("PLayerLocator").transform;

        // Must load before StartLevel so GameData texts exist when panels appear.
        myMenuTexts = new string[] { };  //Load language.
        LoadLanguageFile();

        levelID = startLevel;
        StartLevel(levelID);  //Pass in whatever level is defined by designer, client or cheater.

    }


    void Update()
    {
        if (!isGameOver)  //Game over wasn't a reliable statement at all, but an asset somewhere will have that or similar function for a more accurate check.
        {
            if(theFruitGrabber == null)  //Get references upon game over.
            {
                // The grabber is child 6 of the tagged player; the player must exist, which
                // StartLevel makes sure of.
                theFruitGrabber = GameObject.FindGameObjectWithTag("Player").transform.GetChild(6).gameObject;
                grabFruits = theFruitGrabber.GetComponent<GrabFruits>();
            }

            DestroyLevelNumberPanel();  //Self explanatory.
            DestroyLevelInfoPanel();  //Self explanatory. Some behaviours depend on destroying it's own child and should be managed differently.

            if (showPlayPanel)  //Self explanatory.
            {
                ShowPlayPanel();
            }


            // Game over is checked before level up so the last level does not advance past
            // maxLevel.
            if(levelID == maxLevel && grabFruits.allFruitsGrabbed)  //Check reliably if end of game.
            {
                isGameOver = true;
            }


            if (!isGameOver && grabFruits.allFruitsGrabbed)  //Check reliably is it is time to level up.
            {
                ReadyForNextLevel();
            }
        }

        // GameOver runs every frame once set, repeating the same deactivations.
        if(isGameOver)
        {
            GameOver();
        }
    }

    void ShowSkyAndAstro()  //Whim day or night.
    {

        mySkyDay = mySkyLocator.transform.GetChild(0).gameObject;
        mySkyNight = mySkyLocator.transform.GetChild(1).gameObject;
        mySun = myAstroLocator.transform.GetChild(0).gameObject;
        myMoon = myAstroLocator.transform.GetChild(1).gameObject;

        if (isDaytime)
        {
            mySkyDay.SetActive(true);
            mySkyNight.SetActive(false);
            mySun.SetActive(true);
            myMoon.SetActive(false);
        }
        if (!isDaytime)
        {
            mySkyDay.SetActive(false);
            mySkyNight.SetActive(true);
            mySun.SetActive(false);
            myMoon.SetActive(true);
        }
    }

    void ShowLevelPanel()  //LevelNumber dialog at top of play.
    {
        GameObject myLevelPanel;
        Transform thelevelNumberTransform;

        // Panel digits are zero-based children: level 1 activates child 0, so the panel needs at
        // least maxLevel number children.
        int myID = levelID - 1;

        myLevelPanel = Instantiate(myPanelLevelNumber, myLevelTransform);  //Marquee level numbers, but only the zero and 9 number above require translations.
        thelevelNumberTransform = myLevelPanel.transform.GetChild(1).transform;
        GameObject thelevelNumberChild = thelevelNumberTransform.GetChild(myID).gameObject;  //Level 1 shows number 0 and so forth.
        thelevelNumberChild.SetActive(true);
    }

    void ShowPlayPanel()  //Button for LevelInfo dialog with (none right now) information about fruit count, maybe level transition, maybe hint.
    {

        // The child count guard keeps the info button from being spawned twice while showPlayPanel
        // stays true.
        if (myLevelInfoTransform.childCount == 0)
        {
            GameObject myLevelInfoButton = Instantiate(myPanelLevelInfo, myLevelInfoTransform);
            grabFruits.canAssignInfoPanel = true;  //Algorhytm only works if an instance of script is in relevant space.
        }

    }

    void StartLaunchingFruits()  //Well hello logic, the fruit thrower first thing to do is spawn! Boom!
    {
        GameObject aFruitThrower;

        // Destroy is delayed to frame end, so old and new throwers both exist for that frame.
        if (myFruitTTransform.childCount > 0)  //Destroy old one if exists.
        {
            aFruitThrower = myFruitTTransform.GetChild(0).gameObject;
            Destroy(aFruitThrower);
        }

        aFruitThrower = Instantiate(myFruitThrower, myFruitTTransform);  //Spawn new one.

    }

    bool DecideDayNight()  //Whim flag.
    {
        // Integer Range excludes 2, giving an even chance of day or night.
        int myRandomDayNight = Random.Range(0, 2);

        if (myRandomDayNight == 0)
        {
            return true;
        }
        else return false;

    }

    void StartLevel(int levelID)  //Level initialization. Mostly unfinished prepping for forthcoming functions like: Virtual Portal Gun reappears, guns get undone and pushed away, player steps back from portal, another level, animate sky and astro.
    {
        isDaytime = DecideDayNight();
        ShowSkyAndAstro();
        ShowLevelPanel();
        PLacePlayerOnScreen();
        StartLaunchingFruits();

    }

    void PLacePlayerOnScreen()  //Search by tag if player already instanciated, if not, spawn one or two times on/over playground. Should be another managed spawning location, not interfering with LevelManager. Later product.
    {
        GameObject thisPlayer = GameObject.FindGameObjectWithTag("Player");
        if (thisPlayer == null)
        {
            thisPlayer = Instantiate(myPlayer, myPlayerTransform);
        }

    }

    void LevelCompleted()  //Trigger LevelInfo dialog to print results and show playing buttons.
    {

        if (myLevelInfoTransform.childCount > 0)
        {
            GameObject myTimeToShowResults = myLevelInfoTransform.GetChild(0).gameObject;
            PlayLGamePanel myShowResults = myTimeToShowResults.GetComponent<PlayLGamePanel>();
            myShowResults.doLevelComplete = true;
            startThrowingFruits = false;
        }
    }

    void DestroyLevelNumberPanel()  //Intro zoom in on permanent LevelInfoButton.
    {
        // Each panel reports its own wish to close through doDestroyMe; swapping the play and
        // level flags here hands over to the other panel.
        if (myLevelTransform.childCount > 0)
        {
            GameObject myLevelNumberPanel = myLevelTransform.GetChild(0).gameObject;
            PlayLevelPanel myLevelDestroy = myLevelNumberPanel.GetComponent<PlayLevelPanel>();
            if (myLevelDestroy.doDestroyMe)
            {
                Destroy(myLevelNumberPanel);
                showPlayPanel = true;
                showLevelPanel = false;
            }
        }
    }

    void DestroyLevelInfoPanel()  //Outro zoom in on permanent LevelInfoButton.
    {
        if (myLevelInfoTransform.childCount > 0)
        {
            GameObject myLevelInfo = myLevelInfoTransform.GetChild(0).gameObject;
            PlayLGamePanel myLevelInfoDestroy = myLevelInfo.GetComponent<PlayLGamePanel>();
            if (myLevelInfoDestroy.doDestroyMe)
            {
                Destroy(myLevelInfo);
                showLevelPanel = true;
                showPlayPanel = false;
            }
        }
    }

    void LevelUp()  //Should be more than LevelManager job and move to Rules script.
    {

       if(!isGameOver)
        {
            changeLevel = true;
            levelID += 1;
      
            StartLevel(levelID);  //Re-initializes level.

            changeLevel = false;
        }

    }

    void GameOver()  //Not so useful function, should be far more advanced. Deactivates game objects and enable GameOver panel.
    {
        Cursor.visible = true;
        GameObject levelNumberHolder = myTransform.GetChild(0).gameObject;
        GameObject levelInfoHolder = myTransform.GetChild(1).gameObject;

        DeactivateObjects();
        levelNumberHolder.SetActive(false);
        levelInfoHolder.SetActive(false);
        endGame.SetActive(true);
    }

    void ReadyForNextLevel()  //Show next/continue button. Listen to press and remove button, mute sound and inform level is done and up the game.
    {
        //So awkward, but very early prototype.

        GameObject fruitThrower = myTransform.GetChild(2).transform.GetChild(0).gameObject;  //Stop the fruit thrower.
        fruitThrower.SetActive(false);

        SetContinueDialog();  //Translate, if language is altered at this stage.

        nextLevel.SetActive(true);  //Continue dialog.

        // GetKeyUp fires once on release, so one press advances just one level.
        if(Input.GetKeyUp(KeyCode.Space))  //And listen for button.
        {
            nextLevel.SetActive(false);
            LevelCompleted();  //Inform yesterday's celebrities of their expiry. Should be an Event.
            LevelUp();  //Get level to count number and show next wave of fruits under new level circumstances.
            // Cleared after LevelUp so the next Update does not level up again at once.
            grabFruits.allFruitsGrabbed = false;  //Reset for next level up.
        }
    }

    void DeactivateObjects()  //Not really near elegant, just literally putting everything off, in case someone wants to resurrect this game and restore the high score charts. Ha.
    {
        myPlayerLocator.SetActive(false);
        mySkyLocator.SetActive(false);
        myFruitThrowerLocator.SetActive(false);
    }

    void LoadLanguageFile()  //Main translations for play scene are found here.
    {

        // Languages 0 and 1 both load English; 2 loads Chinese, anything else English.
        switch (GameData.languageSetTo)
        {
            case 0:
            case 1:
                thisTextAsset = Resources.Load("Translations/EN/2-play") as TextAsset;
                break;

            case 2:
                thisTextAsset = Resources.Load("Translations/ZH/2-play") as TextAsset;
                break;
            default:
                thisTextAsset = Resources.Load("Translations/EN/2-play") as TextAsset;
                break;

        }

        LoadTextLines(thisTextAsset);

    }

    void LoadTextLines(TextAsset tAsset)  //Make a public string representation of info so the other scripts can pick it up by referencing GameData.
    {
        string theText = tAsset.text;

        // Splits on any line ending style, so files saved on any platform give the same line
        // indexes.
        myMenuTexts = Regex.Split(theText, "\r\n|\n|\r");

        // The file needs at least seven lines in this order or indexing throws.
        GameData.playLevelLevel = myMenuTexts[0];  //LevelPanel is a single object that opens and closes and takes on new words.
        GameData.playLevelGrab = myMenuTexts[1];  //InfoPanel is also a single object open and close mode that takes on new words.
        GameData.playLevelComplete = myMenuTexts[2];  //Both quite unnecessary, as both LevelCompleted and GameOver are only called at the end of a level and their characters are loaded at that time, but GameData knows about it.
        GameData.playLevelSpaceBar = myMenuTexts[3];
        GameData.playLevelGameOver = myMenuTexts[4];
        GameData.playLevelEnterName = myMenuTexts[5];  //A little too easy to ask the client for name, that will be greeted by system in End as well as score chart.
        GameData.playLevelContinue = myMenuTexts[6];


    }

    void SetContinueDialog()  //Fill in text for continue dialog and start a random receipt when a level is completed.
    {
        AudioSource myLevelCompleteAudio;
        myLevelCompleteAudio = this.transform.GetChild(3).GetComponent<AudioSource>();
        AudioClip myLevelCompleteClip = myLevelCompleteAudio.clip;
        if (!myLevelCompleteAudio.isPlaying)
        {
            myLevelCompleteAudio.PlayOneShot(myLevelCompleteClip, 1.0f);
        }

        Text myLevelCompleteText = this.transform.GetChild(3).transform.GetComponentInChildren<Text>();
        // The line break here is written as newline then carriage return.
        myLevelCompleteText.text = GameData.playLevelComplete + "\n\r" + GameData.playLevelSpaceBar;

    }

    void ResetPlay()  //Ensuring reliable high scores by resetting client game data.
    {
        isGameOver = false;
        levelID = startLevel;
        EndGameManager.goToHighScores = false;

        GameData.wrongFruitsGrabbed = 0;
        GameData.goodFruitsFallen = 0;
        GameData.hitOnHeadFruits = 0;
        GameData.totalScore = 0;

        GameData.thePlayerName = string.Empty;
        // Score starts at 1000 for each new game.
        GameData.thePlayerScore = 1000;
    }
}
