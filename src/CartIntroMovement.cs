using System.Collections.Generic;
using UnityEngine;

public class CartIntroMovement : MonoBehaviour {

    public Transform thisTransform;
    public GameObject thisSpawnPoints;

    // Filled with vectors from spawnpoints
    public List<Vector3> thisLeftSpawnVectors;
    public List<Vector3> thisRightSpawnVectors;

    // EVENT --------------------------------------------------------------------------------
    // OnThisIsDead()

    public delegate void ThisIsDead();

    public static event ThisIsDead onThisIsDead;

    // --------------------------------------------------------------------------------------


    private int countRounds;

    private bool myLeftToRight = true;
    private float mySpeed = 9f;

    // Scale sizes of cart
    private float myScaleMedium;
    private float myScaleSmall;

    private bool myCartRotatesClockwise = true;
    private int myBoxRotateStep = 10;
    private float myBoxRotationAngle;

    private Transform myBox;
    private Transform myWheel;

    void Start()
    {

        thisTransform = transform;

        // Number of rounds done on the screen, to position cart correctly
        countRounds = 0;

        // Spawn Points path
        thisSpawnPoints = GameObject.Find("ObjectSpawners");
  
        // Child Cart
        myBox = thisTransform.GetChild(0).transform;

        // Child Wheel
        myWheel = thisTransform.GetChild(1).transform;

        // Getting the vector points from the spawners that are placed in this scene.
        GetSpawnLocations();

        // Set after GetSpawnLocations but before the first Update, so the first scale change
        // already uses them.
        myScaleMedium = 0.8f;
        myScaleSmall = 0.6f;
        myBoxRotationAngle = 5.0f;

    }

    // Update is called once per frame
    void Update() {
        RunAroundScreen();
        WheelMovement();
        BoxMovement();
    }

    // Called in Update - Runs the cart fully around the screen
    private void RunAroundScreen() {
        float thisCartX = thisTransform.position.x;
        // Rounds run as follows. 0 runs right at the prefab scale. 1 starts from right spawn [1]
        // at 0.8 and runs left. 2 starts from left spawn [0] at 0.6 and runs right until
        // destroyed. The right spawn group needs at least two children and the left at least one.
        switch (countRounds)
        {

            // Start on left, run cart -> right first time
            case 0:
                // 12 is checked before the 12.5 turn boundary. thisCartX is read again after the
                // switch, so the turn checks and the step below start from a jump's spawn point.
                if (thisCartX > 12f)
                {
                    // Dont need to turn cart left to right, will do at the end of the opposite run
                    ChangeMyLocation(thisRightSpawnVectors[1], myScaleMedium);
                    countRounds++;
                }
                break;

            // Second time running, should now be on the right side, so run cart -> to left
            case 1:
                if (thisCartX < -12f)
                {
                    ChangeMyLocation(thisLeftSpawnVectors[0], myScaleSmall);
                    countRounds++;
                }
                break;

            // Third time running, should now again be on left, run cart -> to right
            case 2:
                if (thisCartX > 12f)
                {

                    // Destroy the cart, after it has run out of the scene
                    Object.Destroy(gameObject);
                    // Destroy takes effect at the end of the frame, so the event is still raised
                    // after it.
                    OnThisIsDead();
                }
                break;

            default:
                break;

        } // Switch Ends

        thisCartX = thisTransform.position.x;

            // Turn the cart at the screen boundary
            if (thisCartX > 12.5f)
            {
                myLeftToRight = false;

                // A 180 degree turn about Y mirrors the cart to face left.
                thisTransform.rotation = Quaternion.AngleAxis(180, Vector3.up);
                // The Y turn negates the wheel's local z offset in world space, so its world z is
                // set back to -0.1 after each turn.
                myWheel.position = new Vector3(myWheel.position.x, myWheel.position.y, -0.1f);
            }

            if (thisCartX < -12.5f)
            {
                myLeftToRight = true;
                thisTransform.rotation = Quaternion.AngleAxis(0, Vector3.up);
                myWheel.position = new Vector3(myWheel.position.x, myWheel.position.y, -0.1f);
            }

        // Move the cart - 2D
        if (myLeftToRight)
        {
            // z is forced to 0 and the cart moves 9 units per second.
            thisTransform.position = new Vector3(thisCartX + (mySpeed * Time.deltaTime), thisTransform.position.y, 0);
        }

        if (!myLeftToRight)
        {
            thisTransform.position = new Vector3(thisCartX - (mySpeed * Time.deltaTime), thisTransform.position.y, 0);
        }
    }

    /// <summary>
    /// Always spins at 700 degrees per second about the wheel's own Z. When the cart is mirrored,
    /// the spin appears reversed on screen.
    /// </summary>
    private void WheelMovement() {

        // Wheel Movement
        myWheel.Rotate(Vector3.forward * (-700 * Time.deltaTime));

    }

    // Called in update - rocks the box of the cart
    private void BoxMovement() {
        // The step starts at 10, then swings one degree per frame between -6 and 6. The rocking
        // rate therefore follows the frame rate.
        if (myBoxRotateStep > myBoxRotationAngle) {
            myCartRotatesClockwise = true;
        }

        if (myBoxRotateStep < -myBoxRotationAngle) {
            myCartRotatesClockwise = false;
        }

        if (myLeftToRight) {
            // Positive angle values are counterClockwise
            myBox.rotation = Quaternion.AngleAxis(myBoxRotateStep, Vector3.forward);

            if (myCartRotatesClockwise) {
                myBoxRotateStep--;
            }
            else {
                myBoxRotateStep++;
            }
        }

        else {

            Quaternion myRotation = Quaternion.identity;
            // Y 180 matches the mirrored body. Without it, the box would face the other way from
            // the cart.
            myRotation.eulerAngles = new Vector3(0.0f, 180.0f, myBoxRotateStep);

            myBox.rotation = myRotation;
       
            if (myCartRotatesClockwise) {
                myBoxRotateStep--;
            }
            else {
                myBoxRotateStep++;
            }

        }
    }

    /// <summary>
    /// Child 0 holds the left spawns and child 1 the right ones, in child order. Entries are
    /// appended to whatever the lists already hold, so indices count from any existing entries.
    /// </summary>
    private void GetSpawnLocations() {

        Transform myLeftSpawns = thisSpawnPoints.transform.GetChild(0).transform;
        Transform myRightSpawns = thisSpawnPoints.transform.GetChild(1).transform;

        // Assigning info from spawners
        // Using foreach as path not fixed
        foreach (Transform leftPositionVector in myLeftSpawns)
        {
            thisLeftSpawnVectors.Add(leftPositionVector.position);
        }

        foreach (Transform rightPositionVector in myRightSpawns)
        {
            thisRightSpawnVectors.Add(rightPositionVector.position);
        }
    }


    private void ChangeMyLocation(Vector3 hvector, float hscale) {
        thisTransform.position = hvector;
        // z scale stays 1 so only the 2D size changes.
        thisTransform.localScale = new Vector3(hscale,hscale,1);
    }


    public void OnThisIsDead() {
        onThisIsDead();
    }

}
