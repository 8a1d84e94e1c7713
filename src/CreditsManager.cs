using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class CreditsManager : MonoBehaviour {

    public Transform thisTransform;
    public Transform thisGoBackButtonTransform;

    public static bool returnToMainMenuC = false;

    private string[] myMenuTexts;
    private Button goBackButton;

    public TextAsset thisTextAsset;

    void Start()
    {
        
        // Canvas
        thisTransform = transform;

        // Child button1
        thisGoBackButtonTransform = thisTransform.GetChild(1).transform;
        goBackButton = thisGoBackButtonTransform.GetComponent<Button>();

        // Replaced by LoadLanguageFile before SetSceneName reads it, so the two calls in Start
        // must stay in this order.
        myMenuTexts = new string[] { };

        // Listener for button -- OnClick();
        goBackButton.onClick.AddListener(GoBackToMainMenu);

        LoadLanguageFile();
        SetSceneName();
        
    }

    // Update is called once per frame
    void Update()
    {
    }


    /// <summary>
    /// Line 0 is the title and line 2 the button text. Line 1 is not used here, and lines from 3 on
    /// form the body.
    /// </summary>
    void SetSceneName() {
        // Based on translation chosen
        Transform gameTitle = thisTransform.GetChild(0).transform;
        Text gameTitleText = gameTitle.GetComponent<Text>();

        // Button Text Go Back
        Transform goBack = thisTransform.GetChild(1).transform;
        Text goBackText = goBack.GetComponentInChildren<Text>();

        // Title
        gameTitleText.text = myMenuTexts[0];

        // Go Back
        goBackText.text = myMenuTexts[2];

        DisplayCredits();
    }

    void LoadLanguageFile() {

        // Languages 0, 1 and any unknown value load English. Only 2 loads ZH.
        switch (GameData.languageSetTo) {

            // Default - == English
            case 0:
                thisTextAsset = Resources.Load("Translations/EN/5-credits") as TextAsset;
                break;

            case 1:
                thisTextAsset = Resources.Load("Translations/EN/5-credits") as TextAsset;
                break;

            case 2:
                thisTextAsset = Resources.Load("Translations/ZH/5-credits") as TextAsset;
                break;

            // English
            default:
                thisTextAsset = Resources.Load("Translations/EN/5-credits") as TextAsset;
                break;

        }

        // For - my singular textAsset
        LoadTextLines(thisTextAsset);

    }

    void DisplayCredits() {
        // child 3 
        Transform myTheText = thisTransform.GetChild(2);
        Text myTextComponent = myTheText.GetComponentInChildren<Text>();
        int arrayLength = myMenuTexts.Length;
        string theCredits = System.Environment.NewLine;

        // Starts with a newline and adds one after each line, e.g. six lines give a body of lines
        // 3 to 5.
        for (int i = 3; i < arrayLength; i++) {
            theCredits = theCredits + myMenuTexts[i] + System.Environment.NewLine;
        }

        myTextComponent.text = theCredits;
    }

    // Called from the go back button's onClick listener, added in Start
    void GoBackToMainMenu() {
        // The static flag is only set here and is left for other code to read and clear.
        returnToMainMenuC = true;
    }

    /// <summary>
    /// The alternation tries \n, then \r, so a \r\n ending matches as two breaks. CRLF files
    /// therefore produce an extra empty entry between lines, which shifts the indices used above.
    /// </summary>
    void LoadTextLines(TextAsset tAsset) {

        string textFromAsset = tAsset.text;

        // \n for unix application builds, \r for mac application builds, \r\n for windows builds
        myMenuTexts = System.Text.RegularExpressions.Regex.Split(textFromAsset, @"\n|\r|\r\n");

    }

}
