using UnityEngine;

/// <summary>
/// PlayLandscape movement. Somewhat advanced variety to be able to tween that landscape every which way.
/// </summary>


public class PlayLandscapeMovement : MonoBehaviour
{

    public Transform thisTransform;
    public GameObject thisGameObject;

    /// <summary>
    /// Caps how far the landscape slides either way, in world x units.
    /// </summary>
    const float myLocationLimit = 0.4f;
    const float swayMovementPerSecond = 0.3f;  //Higher value means faster movement both left and right.
    const float swaySpinPerSecond = 6f;  //Higher value means faster spinning, same directions.
    
    void Start()
    {
        thisTransform = this.transform;
        thisGameObject = this.gameObject;
    }

    void Update()
    {
        MoveLandscape();
    }

    void MoveLandscape()  //Just rotate left and right according to designer's specs. Though they just wanted clipping land pieces based on his three background drawings. Too lazy.
    {
        float myLocation;  //Keep track when at limit sides.
        Transform myTransform = thisGameObject.transform;  //Get location and set tween values.
        myLocation = myTransform.position.x;


        if (Input.GetKey(KeyCode.RightArrow))  //Move landscape left.
        {
            // Only a stop at the limit; no pull back, so one frame's step can overshoot slightly.
            if (myLocation < myLocationLimit)  //But not too far or do barrel roll.
            {
                {
                    myTransform.position += new Vector3(Time.deltaTime * swayMovementPerSecond, 0.0f, 0.0f);
                    // Position and spin change together, so the tilt tracks the slide and both
                    // stop at the same limit.
                    myTransform.Rotate(Vector3.up * Time.deltaTime * swaySpinPerSecond);
                }

            }

        }
        else if (Input.GetKey(KeyCode.LeftArrow))  //Move landscape right.
        {
            if (myLocation > -myLocationLimit)  //But not too far or do barrel roll.
            {
                myTransform.position += new Vector3(-Time.deltaTime * swayMovementPerSecond, 0.0f, 0.0f);
                myTransform.Rotate(Vector3.up * -Time.deltaTime * swaySpinPerSecond);
            }
        }

    }
}
