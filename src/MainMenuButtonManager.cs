/*
 * Turns a click on the button into a menu number. It parses the last character of the GameObject's
 * name and writes it to the static MainMenuManager.thisSelectedMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuButtonManager : MonoBehaviour
{

    public GameObject thisGameObject;
    public Transform thisTransform;
    public Button thisButton;
    public string thisGoName;
    public string thisNumber;
    public int thisButtonNumber;


    void Start()
    {
        thisGameObject = this.gameObject;
        thisTransform = this.transform;

        thisButton = thisTransform.GetComponent<Button>();
        // The name is read once in Start, so renaming the object later does not change the number.
        thisGoName = thisTransform.name;

        thisButton.onClick.AddListener(SetNumberOnClick);
    }


    void Update()
    {

    }


    void SetNumberOnClick()
    {
        // Only the final character is used; for example, Button3 gives 3 and Button12 gives 2.
        thisNumber = thisGoName.Substring(thisGoName.Length - 1, 1);
        // Convert.ToInt16 throws a FormatException if that character is not a digit.
        thisButtonNumber = System.Convert.ToInt16(thisNumber);
        MainMenuManager.thisSelectedMenu = thisButtonNumber;
    }
}
