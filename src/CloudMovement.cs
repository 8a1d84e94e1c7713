using UnityEngine;

public class CloudMovement : MonoBehaviour {

    Transform myTransform;
    float mySpeed;

    // Bound amount-
    // Destroy the cloud, after its gone past the screen bounds
    // Clouds dont need a specific end point
    float myDestroyPoint;

    // Use this for initialization
    void Start () {
        myTransform = transform;
        // Each cloud gets its own speed of 0.2 to 0.5 units per second, so the clouds drift apart.
        mySpeed = Random.Range(0.2f, 0.5f);
        myDestroyPoint = 12f;
    }


    // Update is called once per frame
    void Update () {
        SnailClouds();
    }

    void SnailClouds() {
        
        // Small Bound Amount-
        myTransform.position = myTransform.position + new Vector3((mySpeed * Time.deltaTime),0,0);

        // Find x position
        float xPos = myTransform.position.x;

        // Destroy the game object of the cloud, once its out of the screen bounds
        if (xPos > myDestroyPoint) {
            // Clouds only move right, so only the right bound at x 12 is checked. A cloud spawned
            // past it is removed on its first frame.
            Object.DestroyObject(myTransform.gameObject);
        }

    }

}
