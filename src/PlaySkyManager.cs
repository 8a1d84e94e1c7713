/*
 * Slides and turns this object sideways while an arrow key is held. Start caches its transform,
 * and each Update frame steps it, scaled by frame time.
 */
using UnityEngine;

public class PlaySkyManager : MonoBehaviour 
{
    public Transform myTransform; // oldalvaltás animációja

    // Use this for initialization
    void Start () {
        // Start replaces any value set in the Inspector with this object's own transform.
        myTransform = transform; //transform
	}

    // Update is called once per frame
    void Update() {
        SkyMovement(); 
    }

    //égi szekér
    private void SkyMovement() {
        float pos = myTransform.position.x;
        // When both arrows are held, only the right arrow acts.
        if (Input.GetKey (KeyCode.RightArrow)) {
            // Right moves toward negative x until x reaches -0.5. The bound is checked before the
            // step, so x can pass it slightly. At 60 fps each step is about 0.0067.
            if (pos > -0.5f) {
                myTransform.position += new Vector3 (Time.deltaTime * -0.4f, 0, 0);
                myTransform.Rotate (Vector3.up * Time.deltaTime * 10);
            }
        } else if (Input.GetKey (KeyCode.LeftArrow) && pos < 0.5f) {
            myTransform.position += new Vector3 (Time.deltaTime * 0.4f, 0, 0);
            myTransform.Rotate (Vector3.up * -Time.deltaTime * 10);
        }
    }
}
