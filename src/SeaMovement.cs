/*
 * Animates a beach scene each frame. The sea sways sideways, two wave strips drift back and forth
 * in narrow bands, and on level 2 a boat crosses the screen while rocking. Start caches the level
 * manager and the boat and wave children. Update reads the level ID every frame, so the boat shows
 * or hides as soon as the level changes.
 */
using UnityEngine;

public class SeaMovement : MonoBehaviour
{
    public Transform thisTransform;
    public Transform thisWaves1;
    public Transform thisWaves2;
    public Transform thisBoat;

    private bool mySeaGoesLeft;
    private bool myBoatGoesLeft;
    private bool myBoatRoatatesLeft;
    private bool myWave1MovesLeft;
    private bool myWave2MovesLeft = true;
    
    private int levelID;
    private GameObject levelManagerGo;
    
    private PlayLevelManager playLevelManager;

    // Start is called before the first frame update
    void Start()
    {
        levelManagerGo = GameObject.Find("LevelManager");
        playLevelManager = levelManagerGo.GetComponent<PlayLevelManager>();
        thisTransform = transform;
        // Child order is fixed: 0 is the boat, 1 the first waves and 2 the second waves.
        thisBoat = thisTransform.GetChild(0).transform;
        thisWaves1 = thisTransform.GetChild(1).transform;
        thisWaves2 = thisTransform.GetChild(2).transform;
    }

    // Update is called once per frame
    void Update()
    {
        MoveBoatOnBeach();
        MoveSea();
        MoveWaves1();
        MoveWaves2();
    }

    void MoveSea()
    {
        var myPos = thisTransform.position.x;

        if (mySeaGoesLeft == false)
        {
            // The sea moves only while x lies strictly inside -1 to 1, so a sea placed outside
            // that range stays still. Starting at 0, it drifts right at 0.1 units per second,
            // turns at 0.9 after about 9 seconds, then needs about 18 seconds to reach -0.9.
            if (myPos > -1.0f && myPos < 1.0f)
            {
                thisTransform.position += new Vector3(0.1f * Time.deltaTime, 0, 0);
            }

            if (myPos > 0.9f)
            {
                mySeaGoesLeft = true;
            }
        }

        if (mySeaGoesLeft)
        {
            if (myPos > -1.0f && myPos < 1.0f)
            {
                thisTransform.position += new Vector3(-0.1f * Time.deltaTime, 0, 0);
            }

            if (myPos < -0.9f)
            {
                mySeaGoesLeft = false;
            }
        }
        
    }

    void MoveWaves1()
    {
        // The two thresholds form a band from -6.3 to -6.1. Above it the strip heads left, below
        // it right, and inside it keeps its last direction, starting rightward.
        if (thisWaves1.position.x > -6.1f)
        {
            myWave1MovesLeft = true;
        }

        if (thisWaves1.position.x < -6.3f)
        {
            myWave1MovesLeft = false;
        }

        if (myWave1MovesLeft)
        {
            thisWaves1.position += new Vector3(-0.1f * Time.deltaTime, 0, 0);
        }

        if (myWave1MovesLeft == false)
        {
            thisWaves1.position += new Vector3(0.1f * Time.deltaTime, 0, 0);
        }
    }

    void MoveWaves2()
    {
        // Uses the same band scheme between 4.49 and 4.89, but starts leftward.
        if (thisWaves2.position.x > 4.89f)
        {
            myWave2MovesLeft = true;
        }

        if (thisWaves2.position.x < 4.49f)
        {
            myWave2MovesLeft = false;
        }

        if (myWave2MovesLeft)
        {
            thisWaves2.position += new Vector3(-0.1f * Time.deltaTime, 0, 0);
        }

        if (myWave2MovesLeft == false)
        {
            thisWaves2.position += new Vector3(0.1f * Time.deltaTime, 0, 0);
        }
    }

    void MoveBoat()
    {
        var myPos = thisBoat.position.x;

        if (myBoatGoesLeft == false)
        {
            // The boat crosses at 1 unit per second inside -8 to 8 and turns at 7.9 and -7.9, so
            // one pass takes about 15.8 seconds.
            if (myPos > -8.0f && myPos < 8.0f)
            {
                thisBoat.position += new Vector3(1.0f * Time.deltaTime, 0, 0);
            }

            if (myPos > 7.9f)
            {
                myBoatGoesLeft = true;
            }
        }

        if (myBoatGoesLeft)
        {
            if (myPos > -8.0f && myPos < 8.0f)
            {
                thisBoat.position += new Vector3(-1.0f * Time.deltaTime, 0, 0);
            }

            if (myPos < -7.9f)
            {
                myBoatGoesLeft = false;
            }
        }

        // rotation.z is a quaternion component equal to sin(angle/2), so 0.1 is about 11.5
        // degrees. At 10 degrees per second, a full swing of about 23 degrees takes roughly 2.3
        // seconds.
        if (thisBoat.rotation.z > 0.1f)
        {
            myBoatRoatatesLeft = true;
        }

        if (thisBoat.rotation.z < -0.1f)
        {
            myBoatRoatatesLeft = false;
        }

        if (myBoatRoatatesLeft == false)
        {
            thisBoat.Rotate(Vector3.forward * Time.deltaTime * 10);
        }

        if (myBoatRoatatesLeft)
        {
            thisBoat.Rotate(-Vector3.forward * Time.deltaTime * 10);
        }
    }

    void MoveBoatOnBeach()
    {
        levelID = playLevelManager.levelID;
        // The boat is shown and moved only on level 2; on any other level it is deactivated.
        if (levelID == 2)
        {
            thisBoat.gameObject.SetActive(true);
            MoveBoat();
        }

        if (levelID != 2)
        {
            thisBoat.gameObject.SetActive(false);
        }
    }
}
