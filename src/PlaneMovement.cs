/*
 * Turns this object about its z axis at four degrees per second on each frame that SphereMovement
 * raises onReachDestination, listening only while enabled.
 */
using UnityEngine;

public class PlaneMovement : MonoBehaviour {

    public Transform thisTransform;


	void Start () {
        thisTransform = transform;
    }
	
    private void OnEnable() {
        SphereMovement.onReachDestination += RotatePlane;
    }

    void Update () {
	}

    void RotatePlane() {
        thisTransform.Rotate(Vector3.forward, 4 * Time.deltaTime);
    }

    private void OnDisable() {
        SphereMovement.onReachDestination -= RotatePlane;
    }



}
