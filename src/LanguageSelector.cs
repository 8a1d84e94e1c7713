/*
 * Shows two buttons and two notices for choosing a language and stores the pick. Start finds the
 * four children by index, writes their texts directly in code, then hooks up each button. A click
 * sets GameData.languageSetTo, saves it under the PlayerPrefs key Language, and sets
 * GameData.readyToShowMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageSelector : MonoBehaviour
{

    Transform myTransform;
    Transform myButtonEn;
    Transform myButtonZh;
    Transform myNoticeEn;
    Transform myNoticeZh;

    public Button thisButtonEn;
    public Button thisButtonCn;
    Text myNoticeTextEn;
    Text myNoticeTextZh;
    Text myButtonTextEn;
    Text myButtonTextZh;

    
    void Start()
    {

        myTransform = transform;

        // Children 0 and 1 are the buttons and 2 and 3 are the notices. Each button's label is
        // that button's own child 0.
        myButtonEn = myTransform.GetChild(0).transform;
        myButtonZh = myTransform.GetChild(1).transform;
        myNoticeEn = myTransform.GetChild(2).transform;
        myNoticeZh = myTransform.GetChild(3).transform;

        thisButtonEn = myButtonEn.GetComponent<Button>();
        thisButtonCn = myButtonZh.GetComponent<Button>();

        // Texts are assigned before the click listeners are added; both happen in Start.
        AssignLanguages();

        thisButtonEn.onClick.AddListener(PickEnglish);
        thisButtonCn.onClick.AddListener(PickChinese);

    }



    void Update()
    {

    }

    void AssignLanguages()
    {

        myNoticeTextEn = myNoticeEn.GetComponent<Text>();
        myNoticeTextZh = myNoticeZh.GetComponent<Text>();
        myButtonTextEn = myButtonEn.GetChild(0).transform.GetComponent<Text>();
        myButtonTextZh = myButtonZh.GetChild(0).transform.GetComponent<Text>();

        myButtonTextEn.text = "English";
        myButtonTextZh.text = "中文";

        myNoticeTextEn.text = "you can change the language later in the \n\rSETTINGS\n\r section of the game";
        myNoticeTextZh.text = "以后你可以在游戏\n\r设置\n\r中选择语言";

    }



    void PickEnglish()
    {
        // HowToPlayManager treats 1 as English and 2 as Chinese.
        GameData.languageSetTo = 1;
        // Saved to PlayerPrefs so the choice outlives this session.
        PlayerPrefs.SetInt("Language", 1);
        GameData.readyToShowMenu = true;
    }

    void PickChinese()
    {
        GameData.languageSetTo = 2;
        PlayerPrefs.SetInt("Language", 2);
        GameData.readyToShowMenu = true;
    }
}
