/*
 * Moves the sky with the cursor horizontally and against it vertically, setting its position each
 * frame from the cursor's offset from the screen centre.
 */
using UnityEngine;

public class SkyMovementInMenus : MonoBehaviour {

    private Transform myTransform;

    private float xRelativePos, yRelativePos;
    private float myMovement;


    void Awake () {
        myTransform = transform;
        myMovement = 0.0005f;
    }

	void Start () {
		
	}
	
	void Update () {
        Vector2 myMousePosition;
        myMousePosition = Input.mousePosition;
        float screenWidth, screenHeight;
        screenWidth = Screen.width * 0.5f;
        screenHeight = Screen.height * 0.5f;
        if (myMousePosition.x > screenWidth) {
            xRelativePos = -screenWidth + myMousePosition.x;
        } else {
            xRelativePos = myMousePosition.x - screenWidth;
        }

        if (myMousePosition.y < screenHeight) {
            yRelativePos = -screenHeight + myMousePosition.y;
        } else {
            yRelativePos = myMousePosition.y - screenHeight;
        }  
        // At 1920x1080 with the cursor at (1460, 840), the offsets are 500 and 300, giving x 0.25
        // and y -0.15; z is kept.
        myTransform.position = new Vector3(xRelativePos*myMovement, -yRelativePos * myMovement, myTransform.position.z);
	}
}
