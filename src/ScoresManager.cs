/*
 * Fills the scores screen's title, back button and one more label from a language-specific text
 * asset. A back-button click only sets a static flag. Start wires the button, loads the lines,
 * then writes them, so loading must come before SetSceneName.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using UnityEngine.UI;

public class ScoresManager : MonoBehaviour
{
    public Transform thisTransform;
    public Transform thisGoBackButtonTransform;
    public TextAsset thisTextAsset;

    public static bool returnToMainMenuM = false;

    private Button goBackButton;
    private string[] myMenuTexts;
    
    // Start is called before the first frame update
    void Start()
    {
        thisTransform = transform;
        thisGoBackButtonTransform = thisTransform.GetChild(1).transform;
        goBackButton = thisGoBackButtonTransform.GetComponent<Button>();
        myMenuTexts = new string[] { };
        goBackButton.onClick.AddListener(GoBackToMainMenu);

        LoadLanguageFile();
        SetSceneName();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void GoBackToMainMenu()
    {
        // Only raises the static flag; nothing here changes scenes.
        returnToMainMenuM = true;
    }

    void SetSceneName()
    {
        var myNameText = thisTransform.GetChild(0).transform.GetComponent<Text>();
        var myBackText = thisTransform.GetChild(1).transform.GetComponentInChildren<Text>();
        var myHighText = thisTransform.GetChild(3).transform.GetComponent<Text>();

        // Only even indices are read. With CRLF line ends the split below puts an empty entry
        // between lines, so indices 0, 2 and 4 hold the file's first three lines. The array needs
        // at least five entries.
        myNameText.text = myMenuTexts[0];
        myBackText.text = myMenuTexts[2];
        myHighText.text = myMenuTexts[4];
    }

    void LoadLanguageFile()
    {
        // Language 2 loads the ZH file; 0, 1 and any other value load EN.
        switch (GameData.languageSetTo)
        {
            case 0:
            case 1:
                thisTextAsset = Resources.Load("Translations/EN/4-scores") as TextAsset;
                break;
            case 2:
                thisTextAsset = Resources.Load("Translations/ZH/4-scores") as TextAsset;
                break;
            default:
                thisTextAsset = Resources.Load("Translations/EN/4-scores") as TextAsset;
                break;
        }
        

        LoadTextLines(thisTextAsset);
    }
    
    void LoadTextLines(TextAsset tAsset)
    {
        string textFromAsset = tAsset.text;
        // The alternation tries \r before \r\n, so a CRLF break is split twice.
        myMenuTexts = Regex.Split(textFromAsset, "\n|\r|\r\n");
    }
}
