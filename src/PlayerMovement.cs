using UnityEngine;

/// <summary>
/// Player movement. Walks the player left and right on the arrow keys and switches between idle and walk animation.
/// </summary>


public class PlayerMovement : MonoBehaviour
{
    public Animator myAnimator;
    public Transform myTransform;
    public int idleHash = Animator.StringToHash("Base Layer.PlayerIdle");
    public int moveHash = Animator.StringToHash("Base Layer.PlayerMoving");

    public int playerSpeed = 5;

    void Start()
    {

        myTransform = this.transform;
        myAnimator = myTransform.GetComponent<Animator>();
        myAnimator.SetInteger("mySpeed", playerSpeed);

    }

    void Update()
    {

                // Holding the key moves every frame; the walk flag is set true while a key is down
                // despite its name.
                if (Input.GetKey(KeyCode.RightArrow))  //Right key, set walk animation and walk right.
            {
                myAnimator.SetBool("noKeyPressed", true);
                myTransform.position += new Vector3(playerSpeed * Time.deltaTime, 0.0f, 0.0f);
                myTransform.rotation = Quaternion.AngleAxis(0, Vector3.up);
            }
            else if (Input.GetKey(KeyCode.LeftArrow))  //Left key, set walk animation and turn backwards, then walk left.
            {
                myAnimator.SetBool("noKeyPressed", true);
                myTransform.position -= new Vector3(playerSpeed * Time.deltaTime, 0.0f, 0.0f);
                // Set, not added, so the player keeps facing left while Left is held.
                myTransform.rotation = Quaternion.AngleAxis(180, Vector3.up);
            }
            else
            {
                myAnimator.SetBool("noKeyPressed", false);  //Default is idle animation.
            }
        
    }

}
