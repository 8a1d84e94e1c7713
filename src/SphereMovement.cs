using UnityEngine;

public class SphereMovement : MonoBehaviour {

    public Transform thisTransform;
    public Transform otherTransform;
    public Vector3 endPosition;

    // EVENT ----------------------------------------------------------------------
    // onReachDestination()
    public delegate void ReachDestination();
    public static event ReachDestination onReachDestination;

    // ----------------------------------------------------------------------------


    void Start () {
        thisTransform = transform;

        // Assigning - the end destination
        endPosition = otherTransform.position;
    }
	
    private void OnEnable() {
        CubeMovement.onReachSphere += ChangePosition;
    }


    void Update () {       

        // Becomes true once onReachSphere snaps the sphere onto endPosition. It then holds every
        // frame, so onReachDestination is raised every frame from then on.
        if (thisTransform.position == endPosition) {

            // Sphere has arrived - at destination
            // Send the onReachDestination event.
            OnReachDestination();
        }
    }


    // Set the position of this Sphere
    void ChangePosition() {
        // Jumps straight to the target in one step, with no travel.
        thisTransform.position = endPosition;
    }


    private void OnDisable() {
        CubeMovement.onReachSphere -= ChangePosition;
    }

    // Sphere has arrived - at destination
    public void OnReachDestination() {
        onReachDestination();
    }

}
