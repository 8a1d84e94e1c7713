/*
 * Picks the first screen after launch from GameData.languageSetTo. A value of 1 or 2 counts as a
 * chosen language: it shows the loading object and sets GameData.readyToShowMenu. Any other value
 * shows the language selector. Both objects are found by child index under the scene's root
 * object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LanguageManager : MonoBehaviour {

	bool myLanguageIsSet;

    Transform myRoot;
    int myLanguage;

    GameObject myLanguageSelector;
	GameObject myLoading;

    void Start () {

        myRoot = GameObject.Find("root").transform; 
        // Child 1 of root is the selector and child 2 is the loading object.
        myLanguageSelector = myRoot.GetChild(1).gameObject;
		myLoading = myRoot.GetChild(2).gameObject;

        myLanguageIsSet = CheckIfLanguageIsSet();

        if ( myLanguageIsSet )
        {
			ShowLoading();
        } else {
            ShowLanguageChooser();
        }
    }

    void Update () {
        if (GameData.languageSetTo == 1)
        {
        } else if ( GameData.languageSetTo == 2 ) {
        }
    }


	void ShowLoading()
	{
		myLoading.SetActive(true);
		// LanguageSelector sets the same flag after a choice, so both paths end with it set to
		// true.
		GameData.readyToShowMenu = true;
	}


    void ShowLanguageChooser()
    {
        myLanguageSelector.SetActive(true);
    }


    /// <summary>
    /// Only 1 and 2 count as set; 0 or any other value means no language has been chosen.
    /// </summary>
    bool CheckIfLanguageIsSet()
    {
        switch(GameData.languageSetTo)
        {
            case 1:
            case 2: 
                Debug.Log("language manager knows that A language is set - - - ");
                return true;
            default:
                return false;
        }
    }
}
