using UnityEngine;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// PlayersSmokes is an (almost useless) behaviour attached to the exhaust smokes of the two wheels. Makes sure the wheel stays in place
/// where it should and uses the flip animation clip to grant the smokes emerge from their proper wheel.
/// </summary>


public class PlayersSmokes : MonoBehaviour
{


    public Transform myTransform;
    public Transform myFeetSmokes;
    public Transform myWheelSmokes;

    void Start()
    {
        myTransform = this.transform;
        myFeetSmokes = myTransform.GetChild(1).transform;
        myWheelSmokes = myTransform.GetChild(0).transform;
    }

    void Update()
    {
        FlipSmokes();
    }


    void FlipSmokes()  //This is only useful because the smokes are children from sliced up spritesheet animations that have to be streched, thereby flipping it's transform. Otherwise with flipsprite it wouldn't be sliced up.
    {
        // GetKeyDown fires once per press, so the scale sign only changes on a new press, matching
        // the facing direction.
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            // A negative x scale mirrors the smoke sprites instead of flipping the sprite
            // renderer.
            myFeetSmokes.localScale = new Vector3(0.6f, 0.6f, 1.0f);  //And therefore sometimes messing with x axis flip.
            myWheelSmokes.localScale = new Vector3(0.6f, 0.6f, 1.0f);
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            myFeetSmokes.localScale = new Vector3(-0.6f, 0.6f, 1.0f);  //And therefore sometimes messing with x axis flip.
            myWheelSmokes.localScale = new Vector3(-0.6f, 0.6f, 1.0f);
        }
    }


}
