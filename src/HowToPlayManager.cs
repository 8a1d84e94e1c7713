using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;

public class HowToPlayManager : MonoBehaviour {

    public Transform thisTransform;
    public static bool returnToMainMenu = false;

    public Transform thisGoBackButtonTransform;
    public TextAsset thisTextAsset;

    string[] myMenuTexts;
    Button goBackButton;

    void Start () {
        thisTransform = transform;
        // Child 1 is the back button. SetSceneName also reads its label through this index.
        thisGoBackButtonTransform = thisTransform.GetChild(1).transform;
        goBackButton = thisGoBackButtonTransform.GetComponent<Button>();
        goBackButton.onClick.AddListener(GoBackToMainMenu);


        // Stays empty until LoadLanguageFile runs, so SetSceneName must be called after it.
        myMenuTexts = new string[0];

        LoadLanguageFile();
        SetSceneName();
	}


	
	void Update () {
		
	}


    void LoadLanguageFile()
    {
        {
            string tTextAsset;

            // Only the value 2 selects the ZH file. The values 0 and 1, and any other value, load
            // EN.
            switch(GameData.languageSetTo)
            {
                case 1:
                case 0:
                    tTextAsset = "Translations/EN/3-howtoplay";
                    thisTextAsset = Resources.Load<TextAsset>(tTextAsset);
                    break;
                case 2:
                    tTextAsset = "Translations/ZH/3-howtoplay";
                    thisTextAsset = Resources.Load<TextAsset>(tTextAsset);
                    break;
                default: 
                    tTextAsset = "Translations/EN/3-howtoplay";
                    thisTextAsset = Resources.Load<TextAsset>(tTextAsset);
                    break;
            }

            LoadTextLines(thisTextAsset);

        }
    }



    void SetSceneName ()
    {
        Transform sceneSign, goBackSign;
        Text sceneSignText, goBackButtonText;

        sceneSign = thisTransform.GetChild(0).transform;
        sceneSignText = sceneSign.GetComponent<Text>();

        goBackSign = thisTransform.GetChild(1).transform;
        goBackButtonText = goBackSign.GetComponentInChildren<Text>();

        // The file needs at least six lines; with fewer, these indexes throw.
        sceneSignText.text = myMenuTexts[0];
        goBackButtonText.text = myMenuTexts[1];


        Transform signOne, signTwo, signThree, signFour;
        Text signOneText, signTwoText, signThreeText, signFourText;

        // Child 3 holds the four signs as its own children 0 to 3.
        signOne = thisTransform.GetChild(3).transform.GetChild(0).transform;
        signOneText = signOne.GetComponentInChildren<Text>();

        signTwo = thisTransform.GetChild(3).transform.GetChild(1).transform;
        signTwoText = signTwo.GetComponentInChildren<Text>();

        signThree = thisTransform.GetChild(3).transform.GetChild(2).transform;
        signThreeText = signThree.GetComponentInChildren<Text>();

        signFour = thisTransform.GetChild(3).transform.GetChild(3).transform;
        signFourText = signFour.GetComponentInChildren<Text>();

        signOneText.text = myMenuTexts[2];
        signTwoText.text = myMenuTexts[3];
        signThreeText.text = myMenuTexts[4];
        signFourText.text = myMenuTexts[5];


        DisplayHowTo();

    }


    void DisplayHowTo()
    {
        Transform instructions;
        Text instructionsText;

        instructions = thisTransform.GetChild(2);
        instructionsText = instructions.GetComponentInChildren<Text>();

        string all = System.Environment.NewLine + System.Environment.NewLine;

        int howtoLength;
        howtoLength = myMenuTexts.Length;

        for(int i = 6; i < howtoLength; i++)
        {
            all = all + myMenuTexts[i] + System.Environment.NewLine + System.Environment.NewLine;
        }

        instructionsText.text = all;
    }

    void GoBackToMainMenu()
    {
        returnToMainMenu = true;
    }


    void LoadTextLines(TextAsset tAsset)
    {
        string text;
        text = tAsset.text;

        // The split pattern is "\n" or "\r\n", so a CRLF file gives the same lines as an LF one.
        myMenuTexts = Regex.Split(text, "\n|\r\n");  

    }



}
