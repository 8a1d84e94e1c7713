using UnityEngine;

public class ColorManager : MonoBehaviour {

    // EVENT ----------------------------------------------------------------------
    // OnChangeColor(Color)

    public delegate void ChangeColor(Color newColor);
    public static event ChangeColor changeColorEvent;

    // ----------------------------------------------------------------------------


    public void OnChangeColor(Color newColor) {
        changeColorEvent(newColor);
    }

}
