using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// PlayerIntroMovement is the behavour for the cart and makes it run around in the intro screen. 
/// I know it's a cart, but if I call it CartManager, it'll get confused.
/// onPlayerReachesCenter is triggered when the cart reaches the center. it triggers general CountdownTimer and kicks off
/// the Play scene.
/// </summary>


public class PlayerIntroMovement : MonoBehaviour
{
    /// <summary>
    /// Listeners start the countdown; the event is raised every frame while the cart sits in the
    /// centre band, not just once.
    /// </summary>
    public delegate void PlayerReachesCenter();
    public static event PlayerReachesCenter onPlayerReachesCenter;

    public Transform thisTransform;
    public GameObject thisSpawnPoints;
    public List<Vector3> thisLeftSpawnVectors;
    public List<Vector3> thisRightSpawnVectors;

    float myScaleNormal;
    float myScaleMedium;

    int countRounds;  //Chart should run roughly three times around(or slightly off screen) during intro.
    public int deathCounter;  //After the Portal Gun reaches the center screen, we need a way to stop running around screen.
    bool myLeftToRight = true;

    float mySpeed = 8f;
    float myDepthZ = 9f;  //So that the Portal Gun interlaces with the other two portal guns.

    void Start()
    {
        thisTransform = this.transform;
        countRounds = 0;
        thisSpawnPoints = GameObject.Find("ObjectSpawners");
        GetSpawnLocations();
        myScaleNormal = 0.4f;
        myScaleMedium = 0.25f;
    }

    void Update()
    {
        // Three deaths are needed: one from CartIntroMovement and letters from LetterMovement both
        // feed the same counter. Past three, Update does nothing at all.
        if (deathCounter < 3)
        {
            RunAroundScreen();
        }
        else if (deathCounter == 3)
        {
            GoToCenter();
        }
    }

    void OnEnable()  //Keep an eye on the three little Portal Guns, so we know when they're dead and our Portal Gun can do its thing.
    {
        // Subscribing in OnEnable and removing in OnDisable keeps a disabled or destroyed cart
        // from being counted into static events.
        CartIntroMovement.onThisIsDead += CountDeaths;
        LetterMovement.onLetterIsDead += CountDeaths;
    }

    void OnDisable()
    {
        CartIntroMovement.onThisIsDead -= CountDeaths;
        LetterMovement.onLetterIsDead -= CountDeaths;
    }


    void RunAroundScreen()  //Run around the screen once, so he doesn't appear at a narrow part of the doorway.
    {
        float theX = thisTransform.position.x;  //Keeping track of when to move from one screen position to the another.

        // Rounds alternate direction: even cases fire off the right edge, odd cases off the left.
        // After round four nothing jumps and the cart just bounces between borders.
        switch (countRounds)
        {
            case 0:  //Jump to first and smallest screen position.
                if (theX > 12.0f)
                {
                    // Index 1 of the right list and index 0 of each list must exist, so the
                    // ObjectSpawners children need at least two right and one left locator.
                    ChangeMyLocation(thisRightSpawnVectors[1], myScaleMedium);
                    countRounds++;
                }
                break;

            case 2:  //Jump from second screen position to first and largest.
                if (theX > 12.0f)
                {
                    ChangeMyLocation(thisRightSpawnVectors[0], myScaleNormal);
                    countRounds++;
                }
                break;

            case 1:  //Jump to second screen position, first going left.
            case 3:  //Jump to second screen position, second going left.
                if (theX < -12.0f)
                {
                    ChangeMyLocation(thisLeftSpawnVectors[0], myScaleNormal);
                    countRounds++;
                }
                break;

            default:
                break;
        }

        theX = thisTransform.position.x;  //A jump above moved the cart, so turn and move from where it landed.

        // The turn border at 12.5 lies beyond the jump border at 12, so a jump fires before the
        // heading flips whenever a round is pending.
        if (theX > 12.5f)  //Making kind of invisible borders to change heading.
        {
            myLeftToRight = false;
            thisTransform.rotation = Quaternion.AngleAxis(180, Vector3.up);
        }

        if (theX < -12.5f)
        {
            myLeftToRight = true;
            thisTransform.rotation = Quaternion.AngleAxis(0, Vector3.up);
        }

        if (myLeftToRight)  //Move right.
        {
            // At speed 8 and 60 frames per second the cart moves about 0.13 units a frame,
            // narrower than the 0.3 wide centre band, so it cannot skip over it.
            thisTransform.position = new Vector3(theX + (mySpeed * Time.deltaTime), thisTransform.position.y, myDepthZ);
        }

        if (!myLeftToRight)  //Move left.
        {
            thisTransform.position = new Vector3(theX - (mySpeed * Time.deltaTime), thisTransform.position.y, myDepthZ);
        }

    }

    void GoToCenter()  //Really jump in the direction of being centered as soon as all three are dead.
    {

        Animator myAnimator = GetComponent<Animator>();  

        float theX = thisTransform.position.x;

        // Within 0.15 of zero counts as centred; outside it the cart steers back toward zero each
        // frame.
        if (theX > -0.15f && theX < 0.15f)  //We're there!
        {
            // GetComponent is called every frame here; a missing Animator throws on this line.
            myAnimator.enabled = false;
            MakeMeWonder();
            OnPlayerReachesCenter();
        }
        else
        {
            if (theX > 0.15f)
            {
                myLeftToRight = false;
                thisTransform.rotation = Quaternion.AngleAxis(180, Vector3.up);
            }

            if (theX < -0.15f)
            {
                myLeftToRight = true;
                thisTransform.rotation = Quaternion.AngleAxis(0, Vector3.up);
            }

            if (myLeftToRight)  //Move right.
            {
                thisTransform.position = new Vector3(theX + (mySpeed * Time.deltaTime), thisTransform.position.y, myDepthZ);
            }

            if (!myLeftToRight)  //Move left.
            {
                thisTransform.position = new Vector3(theX - (mySpeed * Time.deltaTime), thisTransform.position.y, myDepthZ);
            }

        }

    }

    void CountDeaths()  //Count dead Portal Guns.
    {
        deathCounter++;
    }

    public void OnPlayerReachesCenter()  //Kicks off CountDown Timer.
    {

        if (onPlayerReachesCenter != null)
        {
            onPlayerReachesCenter();
        }

    }

    void GetSpawnLocations()  //Get loaded screen positions from a prefab.
    {
        // Child 0 of ObjectSpawners holds left locators and child 1 right ones; swapping them
        // swaps the jump targets.
        Transform myLeftLocatorsTransform = thisSpawnPoints.transform.GetChild(0).transform;
        Transform myRightLocatorsTransform = thisSpawnPoints.transform.GetChild(1).transform;

        foreach (Transform child in myLeftLocatorsTransform)
        {
            // Start fills these lists with Add, so any entries set in the Inspector stay in front
            // and shift the indexes used above.
            thisLeftSpawnVectors.Add(child.position);
        }

        foreach (Transform child in myRightLocatorsTransform)
        {
            thisRightSpawnVectors.Add(child.position);
        }
    }

    void ChangeMyLocation(Vector3 hvector, float hscale)   //Jump to another position.
    {
        thisTransform.position = hvector;
        // Z scale stays 1 so only the 2D size changes; the two scales make the cart look nearer or
        // farther.
        thisTransform.localScale= new Vector3(hscale, hscale, 1.0f);
    }


    void MakeMeWonder()  //After returning to center, show a confused, wondering Portal Gun.
    {

        // These child indexes follow the prefab hierarchy; reordering children breaks this method.
        GameObject plusOne = thisTransform.GetChild(0).GetChild(2).gameObject;
        GameObject myCardboardFront = thisTransform.GetChild(5).gameObject;
        thisTransform.rotation = Quaternion.AngleAxis(0, Vector3.up);
        GameObject myprpBodyCheap = thisTransform.GetChild(1).gameObject;
        GameObject myprpBodyExpensive = thisTransform.GetChild(2).gameObject;
        Transform rightArm = thisTransform.GetChild(3);
        Transform leftArm = thisTransform.GetChild(4);

        myprpBodyCheap.SetActive(false);
        myprpBodyExpensive.SetActive(false);
        myCardboardFront.SetActive(true);
        myCardboardFront.transform.rotation = Quaternion.AngleAxis(0, Vector3.up);
        rightArm.localEulerAngles = new Vector3(0, 180, 40);
        leftArm.localEulerAngles = new Vector3(0, 0, 40);
        plusOne.SetActive(false);

    }
}
