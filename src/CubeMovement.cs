/*
 * Slides this object toward where otherTransform stood at Start, at two units per second, then
 * raises the static onReachSphere event on every frame it rests there.
 */
using UnityEngine;

public class CubeMovement : MonoBehaviour {

    public Transform thisTransform;
    public Transform otherTransform;

    // Start position - cube
    public Vector3 thisStartPosition;

    // End position - cube
    public Vector3 endPosition;


    // EVENT ----------------------------------------------------------------------
    // onReachSphere()

    public delegate void ReachSphere();
    public static event ReachSphere onReachSphere;

    // ----------------------------------------------------------------------------



    void Start () {
        thisTransform = transform;

        // Assigning - the end destination
        endPosition = otherTransform.position;
	}
	
	
	void Update () {

        // Movement towards the end position
        thisTransform.position = Vector3.MoveTowards(thisTransform.position, endPosition, Time.deltaTime * 2);
        // An exact comparison is enough here because MoveTowards returns the target itself once
        // the remaining distance fits within one step.
        if (thisTransform.position == endPosition) {
            OnReachSpehere();
        }

    }


    public void OnReachSpehere() {
        onReachSphere();
    }


}
