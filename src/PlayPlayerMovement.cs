/*
 * Moves the player left and right with the arrow keys. It swaps between a standing and a running
 * child object and shows a smoke effect while a key is held. Each frame Update moves first, then
 * mirrors the player and the smoke children only on the frame an arrow is first pressed, so facing
 * changes only on a new press.
 */
using UnityEngine;

public class PlayPlayerMovement : MonoBehaviour
{
    public Transform myTransform;
    public Transform myPlayerTransform;
    public Transform myBoundaries;

    public GameObject myGameObject;
    public GameObject myPlayerStill;
    public GameObject myPlayerRun;
    public GameObject thePlayerSmokes;
    public bool doVerticalFlip;

    private float MY_SPEED = 10.0f;
    
    // Start is called before the first frame update
    void Start()
    {
        myTransform = transform;
        myGameObject = gameObject;
        // Child order is fixed: 1 is the smoke effect, 2 the standing pose and 3 the running pose.
        thePlayerSmokes = myTransform.GetChild(1).gameObject;
        myPlayerStill = myTransform.GetChild(2).gameObject;
        myPlayerRun = myTransform.GetChild(3).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        MovePlayer();
        FlipPlayer();
        FlipSmokes();
    }

    void MovePlayer()
    {
            // Resetting to the standing pose first lets the key checks below override it, so the
            // player stands when no key is held.
            myPlayerStill.SetActive(true);
            myPlayerRun.SetActive(false);
        
        if (Input.GetKey(KeyCode.RightArrow))
        {
            myPlayerRun.SetActive(true);
            myPlayerStill.SetActive(false);
            myTransform.position += new Vector3(MY_SPEED * Time.deltaTime, 0, 0);
        }
        // Holding both arrows cancels the two moves, leaving the player in place while still
        // showing the running pose and smoke.
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            myPlayerRun.SetActive(true);
            myPlayerStill.SetActive(false);
            myTransform.position -= new Vector3(MY_SPEED * Time.deltaTime, 0, 0);
        }
        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow))
        {
            thePlayerSmokes.SetActive(true);
        }
        else
        {
            thePlayerSmokes.SetActive(false);
        }
    }

    void FlipPlayer()
    {
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            myTransform.localScale = new Vector3(1,1,1);
        }
        // Left is checked last, so if both keys go down in the same frame the player faces left.
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            myTransform.localScale = new Vector3(-1,1,1);
        }
    }

    void FlipSmokes()
    {
        var mySmokeParentObject = thePlayerSmokes.transform.GetChild(0).transform;
        var mySmokeObject = thePlayerSmokes.transform.GetChild(1).transform;

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            // Each smoke child gets a 0.6 scale whose x sign follows the key just pressed,
            // alongside the player's own flip.
            mySmokeObject.localScale = new Vector3(0.6f,0.6f,0.6f);
            mySmokeParentObject.localScale = new Vector3(0.6f,0.6f,0.6f);
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            mySmokeObject.localScale = new Vector3(-0.6f,0.6f,0.6f);
            mySmokeParentObject.localScale = new Vector3(-0.6f,0.6f,0.6f);
        }
    }
    
}
