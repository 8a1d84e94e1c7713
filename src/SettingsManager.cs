/*
 * On start it reads the translation file for the current GameData language into lines, writes them
 * into labels found by fixed child indices, and turns on the toggles that match the stored
 * choices. The go-back button reads the toggle groups back and raises returnToMainMenuS, which
 * State5_Settings polls and clears. LoadLanguageFile must run before SetSceneName, because the
 * labels index into the loaded lines.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// Builds the settings screen labels from a per-language text file and writes the chosen language
/// and difficulty into GameData and PlayerPrefs when the player goes back.
/// </summary>
public class SettingsManager : MonoBehaviour {

    public Transform thisTransform;
    public Transform thisGoBackButtonTransform;
    public TextAsset thisTextAsset;

    private string[] myMenuTexts;
    private Button goBackButton;

    public int languageSet;
    public int difficultySet;

    public ToggleGroup difficultyToggle;
    public ToggleGroup languageToggle;

    /// <summary>
    /// Static, so it outlives this object and the settings state can read it each frame; it stays
    /// true until State5_Settings clears it.
    /// </summary>
    public static bool returnToMainMenuS = false;

    void Start() {
        thisTransform = transform;
        // Child layout the code relies on: 0 title text, 1 go-back button, 2 difficulty group, 3
        // language group, 4 window-size text.
        thisGoBackButtonTransform = thisTransform.GetChild(1).transform;
        goBackButton = thisGoBackButtonTransform.GetComponent<Button>();
        goBackButton.onClick.AddListener(GoBackToMainMenu);

        myMenuTexts = new string[0];
        LoadLanguageFile();
        SetSceneName();
        difficultyToggle = thisTransform.GetChild(2).GetComponent<ToggleGroup>();
        languageToggle = thisTransform.GetChild(3).GetComponent<ToggleGroup>();
        GetLangAndDiff();
    }

    void Update() {
    }

    private void SetSceneName() {
        Transform myMenuOptionTransform = thisTransform.GetChild(0).transform;
        Text myMenuText = myMenuOptionTransform.GetComponent<Text>();

        Transform goBackButtonTransform = thisTransform.GetChild(1).transform;
        Text goBackText = goBackButtonTransform.GetComponentInChildren<Text>();

        // In each group, child 1 is the heading text, and children 2 onward are toggles whose own
        // child 1 holds the label.
        Transform thisLAngChildMenuTransform = thisTransform.GetChild(3).transform.GetChild(1).transform;
        Text languageText = thisLAngChildMenuTransform.GetComponent<Text>();

        Transform thisDiffChildMenuTransform = thisTransform.GetChild(2).transform.GetChild(1).transform;
        Text difficultyText = thisDiffChildMenuTransform.GetComponent<Text>();

        Transform thisWinSizeChildMenuTransform = thisTransform.GetChild(4).transform;
        Text windowSizeText = thisWinSizeChildMenuTransform.GetComponent<Text>();

        Transform labelEasy2Transform = thisTransform.GetChild(2).transform.GetChild(2).transform.GetChild(1).transform;
        Text labelEasy2 = labelEasy2Transform.GetComponent<Text>();

        Transform labelEasy1Transform = thisTransform.GetChild(2).transform.GetChild(3).transform.GetChild(1).transform;
        Text labelEasy1 = labelEasy1Transform.GetComponent<Text>();

        Transform labelEasy0Transform = thisTransform.GetChild(2).transform.GetChild(4).transform.GetChild(1).transform;
        Text labelEasy0 = labelEasy0Transform.GetComponent<Text>();


        Transform labelEngTransform = thisTransform.GetChild(3).transform.GetChild(2).transform.GetChild(1).transform;
        Text labelEng = labelEngTransform.GetComponent<Text>();

        Transform labelChinTransform = thisTransform.GetChild(3).transform.GetChild(3).transform.GetChild(1).transform;
        Text labelChin = labelChinTransform.GetComponent<Text>();
        

        // The file needs at least ten lines: 0 title, 1 difficulty heading, 2 to 4 the Easy0,
        // Easy1 and Easy2 labels, 5 language heading, 6 English, 7 Chinese, 8 window size, 9
        // go-back. With fewer lines, IndexOutOfRangeException is thrown here.
        myMenuText.text = myMenuTexts[0];
        goBackText.text = myMenuTexts[9];
        difficultyText.text = myMenuTexts[1];
        languageText.text = myMenuTexts[5];
        windowSizeText.text = myMenuTexts[8];

        labelEasy2.text = myMenuTexts[4];
        labelEasy1.text = myMenuTexts[3];
        labelEasy0.text = myMenuTexts[2];
        labelEng.text = myMenuTexts[6];
        labelChin.text = myMenuTexts[7];


    }

    private void LoadLanguageFile() {
        //load language file
        switch (GameData.languageSetTo) {
            case 0:
            case 1:
                thisTextAsset = Resources.Load<TextAsset>("Translations/EN/1-settings");
                break;
            case 2:
                thisTextAsset = Resources.Load<TextAsset>("Translations/ZH/1-settings");
                break;
            default:
                thisTextAsset = Resources.Load<TextAsset>("Translations/EN/1-settings");
                break;
        }
        LoadTextLines(thisTextAsset);
    }

    /// <summary>
    /// Runs as the go-back button's click listener. The two setters fill languageSet and
    /// difficultySet before these are stored in PlayerPrefs under Language and Difficulty.
    /// </summary>
    private void GoBackToMainMenu() {
        SetLanguage();
        SetDifficulty();
        PlayerPrefs.SetInt("Language", languageSet);
        PlayerPrefs.SetInt("Difficulty", difficultySet);
        returnToMainMenuS = true;
    }


    private void LoadTextLines(TextAsset tAsset){
        string text = tAsset.text;
        // The alternation also splits Windows endings: at a \r the \n branch fails and \r\n
        // matches. "A\r\nB\n" gives A, B and a trailing empty string; a lone \r is not split.
        myMenuTexts = Regex.Split(text, "\n|\r\n");
    }

    /// <summary>
    /// Goes by the name of the first active toggle in the language group; any other name falls back
    /// to 1.
    /// </summary>
    private void SetLanguage() {
        Toggle selectedLang = languageToggle.ActiveToggles().FirstOrDefault();
        switch (selectedLang.gameObject.name) {
            case "ToggleEnglish":
                languageSet = 1;
                GameData.languageSetTo = 1;
                break;
            case "ToggleChinese":
                languageSet = 2;
                GameData.languageSetTo = 2;
                break;
            default:
                languageSet = 1;
                GameData.languageSetTo = 1;
                break;
        }
    }

    /// <summary>
    /// Names map in reverse order: ToggleEasy2 gives 0, ToggleEasy1 gives 1, ToggleEasy0 gives 2,
    /// and unknown names give 0.
    /// </summary>
    private void SetDifficulty() {
        Toggle selectedDiff = difficultyToggle.ActiveToggles().FirstOrDefault();
        switch (selectedDiff.gameObject.name) {
            case "ToggleEasy2":
                difficultySet = 0;
                GameData.difficultySetTo = 0;
                break;
            case "ToggleEasy1":
                difficultySet = 1;
                GameData.difficultySetTo = 1;
                break;
            case "ToggleEasy0":
                difficultySet = 2;
                GameData.difficultySetTo = 2;
                break;
            default:
                difficultySet = 0;
                GameData.difficultySetTo = 0;
                break;
        }
    }

    /// <summary>
    /// Undoes the mappings of SetLanguage and SetDifficulty to show the stored choice, with
    /// language 0 shown as English. GameObject.Find looks up active objects by name, and turning
    /// one toggle on lets its ToggleGroup switch the others off.
    /// </summary>
    private void GetLangAndDiff() {
        int lang = GameData.languageSetTo;
        int diff = GameData.difficultySetTo;

        Toggle tmpEng = GameObject.Find("ToggleEnglish").GetComponent<Toggle>();
        Toggle tmpChi = GameObject.Find("ToggleChinese").GetComponent<Toggle>();

        Toggle tmpEsy2 = GameObject.Find("ToggleEasy2").GetComponent<Toggle>();
        Toggle tmpEsy1 = GameObject.Find("ToggleEasy1").GetComponent<Toggle>();
        Toggle tmpEsy0 = GameObject.Find("ToggleEasy0").GetComponent<Toggle>();

        switch (lang) {
            case 0:
            case 1:
                tmpEng.isOn = true;
                break;
            case 2:
                tmpChi.isOn = true;
                break;
            default:
                tmpEng.isOn = true;
                break;
        }
        switch (diff) {
            case 0:
                tmpEsy2.isOn = true;
                break;
            case 1:
                tmpEsy1.isOn = true;
                break;
            case 2:
                tmpEsy0.isOn = true;
                break;
            default:
                tmpEsy2.isOn = true;
                break;
        }

    }
}
