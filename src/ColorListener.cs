/*
 * Recolors this object's own material instance whenever ColorManager raises changeColorEvent, and
 * listens only while the component is enabled.
 */
using UnityEngine;

public class ColorListener : MonoBehaviour {

    public Material thisMaterial;

    private void Awake() {
        thisMaterial = GetComponent<Renderer>().material;
    }

    void OnEnable() {
        ColorManager.changeColorEvent += OnChangeColor;
    }

    void OnDisable() {
        ColorManager.changeColorEvent -= OnChangeColor;
    }

    void OnChangeColor(Color newColor) {
        thisMaterial.color = newColor;
    }

}
