/*
 * Moves the player sideways at 10 units/s while an arrow is held, playing the "PlayerAnimater"
 * animator state, and plays "StandingPlayer" otherwise; both state names must exist in the
 * Animator. It mirrors the player by x scale on the frame an arrow goes down. It shows the smoke
 * object, child 5, only while an arrow is held. Update runs move, flip and smoke steps in that
 * order.
 */
using UnityEngine;

public class PlayerInGame : MonoBehaviour
{
    public Transform myTransform;
    public GameObject mySmokes;
    public float mySpeed;
    public Animator myAnimator;

    // Start is called before the first frame update
    void Start()
    {
        // Set in Start, so any Inspector value is replaced by 10.
        mySpeed = 10.0f;
        
        myTransform = this.transform;

        mySmokes = myTransform.GetChild(5).gameObject;
        myAnimator = myTransform.GetComponent<Animator>();

        myAnimator.Play("StandingPlayer");
    }

    // Update is called once per frame
    void Update()
    {
        MoveMe();
        FlipPlayer();
        ActivateSmokes();
        FlipSmokes();
    }

    void MoveMe()
    {
        // Right is checked first, so holding both arrows moves right.
        if (Input.GetKey(KeyCode.RightArrow))
        {
            myTransform.position += new Vector3(mySpeed * Time.deltaTime, 0, 0);
            myAnimator.Play("PlayerAnimater");
        }
        else if (Input.GetKey(KeyCode.LeftArrow))
        {
            myTransform.position -= new Vector3(mySpeed * Time.deltaTime, 0, 0);
            myAnimator.Play("PlayerAnimater");
        }
        else
        {
            myAnimator.Play("StandingPlayer");
        }
    }

    void FlipPlayer()
    {
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            // A size of 0.4 keeps the player's scale, and the sign of x sets which way it faces.
            myTransform.localScale = new Vector3(0.4f, 0.4f, 1);
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            myTransform.localScale = new Vector3(-0.4f, 0.4f, 1);
        }
    }

    void ActivateSmokes()
    {
        // Smoke shows only on frames with an arrow held, whichever way the player faces.
        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow))
        {
            mySmokes.SetActive(true);
        }
        else
        {
            mySmokes.SetActive(false);
        }
    }

    void FlipSmokes()
    {
        // Smoke scale is set on its own with size 0.6; the smoke mirrors with the player's flip, so
        // its own x stays positive.
        Transform smokeOne = mySmokes.transform.GetChild(1).transform;
        Transform smokeTwo = mySmokes.transform.GetChild(0).transform;

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            smokeOne.localScale = new Vector3(0.6f, 0.6f, 1);
            smokeTwo.localScale = new Vector3(0.6f, 0.6f, 1);
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            smokeOne.localScale = new Vector3(0.6f, 0.6f, 1);
            smokeTwo.localScale = new Vector3(0.6f, 0.6f, 1);
        }
    }


}
