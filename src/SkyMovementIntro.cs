/*
 * Sweeps the sky back and forth along x between -1 and 1 at 0.5 units per second, so each 2-unit
 * leg takes about 4 seconds; y and z stay put.
 */
using UnityEngine;

public class SkyMovementIntro : MonoBehaviour {

    private Transform myTransform;

    private float myMaxDistanceFromCenter;
    private float mySkySpeed;

    private bool iMoveToRight;

    void Awake () {
        myTransform = transform;
        myMaxDistanceFromCenter = 1f;
        iMoveToRight = true;
        mySkySpeed = 0.5f;
    }

	void Start () {
		
	}
	
	void Update () {
        MoveMeLoop();
	}

    private void MoveMeLoop() {
        float myXPos = myTransform.position.x;

        Vector3 myRightPos = new Vector3(myMaxDistanceFromCenter, 
            myTransform.position.y, 
            myTransform.position.z);

        Vector3 myLeftPos = new Vector3(-myMaxDistanceFromCenter, 
            myTransform.position.y, 
            myTransform.position.z);

        if (myXPos <= myMaxDistanceFromCenter && iMoveToRight) {
            myTransform.position = Vector3.MoveTowards(
                myTransform.position,
                myRightPos,
                Time.deltaTime * mySkySpeed);
        }
        // Vector3.MoveTowards lands exactly on its target and does not overshoot, so exact float
        // equality is enough to flip direction. The flip comes one frame after arrival, because
        // myXPos is read before the move.
        if (myXPos == myMaxDistanceFromCenter) {
            iMoveToRight = false;
        }
        if (-myMaxDistanceFromCenter <= myXPos && iMoveToRight == false) {
            myTransform.position = Vector3.MoveTowards(
                myTransform.position,
                myLeftPos,
                Time.deltaTime * mySkySpeed);
        }
        if (myXPos == -myMaxDistanceFromCenter) {
            iMoveToRight = true;
        }
    }

}
