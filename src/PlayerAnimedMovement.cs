/*
 * Moves the player sideways at MY_SPEED while an arrow is held, showing the running child in place
 * of the standing one, and mirrors the player by x scale when an arrow is pressed. Right is
 * checked first, so holding both arrows moves right.
 */
using UnityEngine;

public class PlayerAnimedMovement : MonoBehaviour
{
    public Transform myTransform;
    public GameObject myStanding;
    public GameObject myRunning;

    public SpriteRenderer mySpriteStand;
    public SpriteRenderer mySpriteRun;

    public bool isMoving;

    /// <summary>
    /// Public, so a value set in the Inspector replaces the 10.
    /// </summary>
    public float MY_SPEED = 10.0f;

    // Start is called before the first frame update
    void Start()
    {
        myTransform = this.transform;
        myStanding = myTransform.GetChild(0).gameObject;
        myRunning = myTransform.GetChild(1).gameObject;

        mySpriteStand = myStanding.GetComponent<SpriteRenderer>();
        mySpriteRun = myRunning.GetComponent<SpriteRenderer>();

        myStanding.SetActive(true);
        myRunning.SetActive(false);

        isMoving = false;
        
    }

    // Update is called once per frame
    void Update()
    {
        ChangeFace();
        MovePlayer();
    }

    /// <summary>
    /// Facing changes only on the frame a key goes down, so it follows the last arrow pressed, not
    /// the one held.
    /// </summary>
    void ChangeFace()
    {
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            // A negative x scale mirrors the whole hierarchy, both sprites included, so neither
            // SpriteRenderer's flipX is used.
            myTransform.localScale = new Vector3(1, 1, 1);
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            myTransform.localScale = new Vector3(-1, 1, 1);
        }
    }

    void MovePlayer()
    {
        if (Input.GetKey(KeyCode.RightArrow))
        {
            isMoving = true;
            myStanding.SetActive(false);
            myRunning.SetActive(true);
            myTransform.position += new Vector3(MY_SPEED * Time.deltaTime, 0, 0);
        }
        else if (Input.GetKey(KeyCode.LeftArrow))
        {
            isMoving = true;

            myStanding.SetActive(false);
            myRunning.SetActive(true);
            myTransform.position -= new Vector3(MY_SPEED * Time.deltaTime, 0, 0);
        }
        else
        {
            // With no arrow held, standing shows again; isMoving is public for other scripts to
            // read.
            isMoving = false;

            myStanding.SetActive(true);
            myRunning.SetActive(false);
        }
    }
}
