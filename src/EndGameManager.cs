using UnityEngine;
using UnityEngine.UI;

public class EndGameManager : MonoBehaviour {

    public Transform myTransform;

    // Smallest High Score
    public int loadedSmallestScore;

    public int playerScored;
    // Component Game Object - EndGameScreen
    public GameObject myGameObject;

    public GameObject thePlayerName;
    public InputField playerInput;

    public GameObject playerInputGo;
    public GameObject gameOverChinese;

    public static bool goToHighScores = false;

    // -----------------
    public string thePlayerNameString;
    public int thePlayerScoreInt;
    public string gameOverText;
    public string nameInput;

    public AudioSource myAudioSource;
    public AudioClip myAudioClip;
    public bool playedClip;
    // ------------

    void Start()
    {
        // Plays the clip on first enableing of game object
        myGameObject = gameObject;

        // playerScored is taken once below from GameData.totalScore, so counts added after this
        // Start are not reflected.
        myTransform = transform;

        // Player scored
        playerScored = GameData.totalScore;

        // Player Name - hidden input field
        thePlayerName = myTransform.GetChild(2).gameObject;

        // Field with the Game Over Chinese in child
        gameOverChinese = myTransform.GetChild(0).transform.GetChild(8).gameObject;

        myAudioSource = myTransform.GetComponent<AudioSource>();

        playedClip = false;

        // If language set is not chinese - Hide the object of the game over panel of chinese
        if (GameData.languageSetTo != 2)
        {
            // The panel at child 0, child 8 is shown only for language 2, and its text comes from
            // GameData.
            gameOverChinese.SetActive(false);
        }

        if (GameData.languageSetTo == 2)
        {

            // Make sure its active on reload
            gameOverChinese.SetActive(true);
            Text someText = gameOverChinese.transform.GetComponentInChildren<Text>();
            someText.text = GameData.playLevelGameOver;
        }

        // To display the name prompt
        CheckIfGetPlayerName();
    }

    void Update() {

        // Audio - End of Level
        if (myGameObject.activeSelf && !playedClip) {

            // playedClip is never reset, so the clip plays once per object lifetime, not on each
            // re-enable.
            myAudioSource.PlayOneShot(myAudioClip,1);
            playedClip = true;
        }

        // Runs every frame after the clip has ended.
        if (!myAudioSource.isPlaying && playedClip) {
            myAudioSource.Stop();
        }

    }


    int GetLowestScore() {
        return GameData.minScore;
    }


    // Display Name Prompt, only if in TOP SCORES
    void CheckIfGetPlayerName() {
        playerInputGo = playerInput.gameObject;

        loadedSmallestScore = GetLowestScore();

        // Display text - if player doesnt get top scores
        if (playerScored > loadedSmallestScore) {
            playerInputGo.SetActive(false);
            ShowContinueButton();
        }
        else {
            playerInputGo.SetActive(true);
            playerInput.ActivateInputField();

            // Set Player Prompt Text---------------------
            Text someText = playerInputGo.transform.GetChild(0).transform.GetComponent<Text>();
            someText.text = GameData.playLevelEnterName;
            // -------------------------------------------

        GetPlayerName();
        }
    }

    // Get Player Name From Input Field
    void GetPlayerName()
    {
        // onEndEdit fires on Return and on losing focus. Every firing overwrites the stored name
        // and score and adds another continue listener.
        playerInput.onEndEdit.AddListener((string x) => { AllowToContinue(); });
    }

    // On Input Field onEndEdit() listener -----
    // on user pressing return button themselves
    // Or 
    // When a select another element on screen
    void AllowToContinue()
    {

        thePlayerNameString = playerInput.text;
        Debug.Log("player name - - - after  - - - - > " + thePlayerNameString);

        thePlayerScoreInt = playerScored;

        GameData.thePlayerName = thePlayerNameString;
        GameData.thePlayerScore = thePlayerScoreInt;

        ShowContinueButton();

    }

    /// <summary>
    /// Child 3 holds the continue button at its own child 0. Repeated calls stack listeners that
    /// all set the same flag.
    /// </summary>
    void ShowContinueButton()
    {
        GameObject getButton = myTransform.GetChild(3).gameObject;
        getButton.SetActive(true);

        Transform buttonTransform = getButton.transform.GetChild(0).transform;

        // Translated button text
        Button playerComplete = buttonTransform.GetComponent<Button>();
        Text getTextComponent = buttonTransform.GetComponentInChildren<Text>();
        getTextComponent.text = GameData.playLevelContinue;
        // -----------------------------------

        playerComplete.onClick.AddListener(GoToHighScores);
    }


    void GoToHighScores()
    {
        goToHighScores = true;
    }

}
