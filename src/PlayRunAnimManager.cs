/*
 * Plays the Animator state named PlayerAnimater on this object on each frame that the left or
 * right arrow key is held.
 */
using UnityEngine;

public class PlayRunAnimManager : MonoBehaviour {

    public Animator myAnimator;
    public Transform myTransform;

	void Start () {
        myTransform = transform;
        myAnimator= myTransform.GetComponent<Animator>();
    }

	void Update () {
        if (Input.GetKey( KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow)) {
            myAnimator.Play("PlayerAnimater");
        }
	}
}
