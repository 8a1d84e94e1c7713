using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;



public class MainMenuManager : MonoBehaviour
{
    public Transform thisTransform;  
    public static int thisSelectedMenu = 9;

    public TextAsset thisTextAsset;

    string[] myMenuTexts;

    // Start is called before the first frame update
    void Start()
    {
        thisTransform = this.transform;
        myMenuTexts = new string[] { };
        GetAllButtons();
        
    }

    // Update is called once per frame
    void Update()
    {
        
        
    }

    void LoadLanguageFile()
    {
        // Values 0 and 1, and any value not listed, all load the EN file; only 2 loads ZH.
        switch (GameData.languageSetTo)
        {
            case 0:
                thisTextAsset = Resources.Load<TextAsset>("Translations/EN/0-mainmenu");
                break;
            case 1:
                thisTextAsset = Resources.Load<TextAsset>("Translations/EN/0-mainmenu");
                break;
            case 2:
                thisTextAsset = Resources.Load<TextAsset>("Translations/ZH/0-mainmenu");
                break;
            default:
                thisTextAsset = Resources.Load<TextAsset>("Translations/EN/0-mainmenu");
                break;
        }
        LoadTextLines(thisTextAsset);
    }

    void GetAllButtons()
    {
        LoadLanguageFile();
        GameObject[] objectButtons;
        int iButtonCount = thisTransform.childCount;

        objectButtons = new GameObject[iButtonCount];

        for (int i = 1; i < iButtonCount; i++)
        {
            objectButtons[i] = thisTransform.GetChild(i).gameObject;
            Text textChild = objectButtons[i].GetComponentInChildren<Text>();

            textChild.text = myMenuTexts[i - 1];
        }

        Text titleChild = thisTransform.GetChild(0).GetComponent<Text>();
        titleChild.text = myMenuTexts[6];

    }
    

    void LoadTextLines(TextAsset tAsset)
    {
        string rawstring = tAsset.text;
        // CRLF is tried first, so Windows line endings give no empty entries between lines; a
        // trailing line break still yields an empty last element.
        myMenuTexts = Regex.Split(rawstring, "\r\n|\n|\r");

    }
}
