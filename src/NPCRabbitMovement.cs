/*
 * Moves a rabbit sideways at mySpeed between x=-9 and 9, with its height at |0.9·sin(x)| above its
 * starting y, which gives one hop per π units of x. The child sprite flips to face the way it
 * moves, and z is forced to 6 every frame.
 */
using UnityEngine;

public class NPCRabbitMovement : MonoBehaviour
{
    public Transform myTransform;
    public SpriteRenderer mySprite;

    float myXDisplacementWide;
    float myJumpHeight;
    public bool jumpLeft;

    public float mySpeed;
    public float yPos;
    // Start is called before the first frame update
    void Start()
    {

        myTransform = this.transform;
        mySprite = myTransform.GetChild(0).GetComponent<SpriteRenderer>();
        myJumpHeight = 0.9f;
        mySpeed = 2.0f;
        yPos = myTransform.position.y;
        myXDisplacementWide = 9;
    }

    // Update is called once per frame
    void Update()
    {
        MyJumping();
    }

    void MyJumping()
    {

        float xPos = myTransform.position.x;

        // The move uses the current direction, and the turn below is decided from x as it was
        // before this frame's move.
        if (!jumpLeft)
        {
            mySprite.flipX = false;
            Jump(xPos, jumpLeft);
        }
        if (jumpLeft)
        {
            mySprite.flipX = true;
            Jump(xPos, jumpLeft);
        }

        if (xPos > myXDisplacementWide)
        {
            jumpLeft = true;
        }
        if (xPos < -myXDisplacementWide)
        {
            jumpLeft = false;
        }

      
    }

    void Jump(float xPos, bool rl)
    {
        float myNewX;

        if (!rl)
        {
            myNewX = xPos + mySpeed * Time.deltaTime;
        }
        else
        {
            myNewX = xPos - mySpeed * Time.deltaTime;
        }
        
        // Height depends only on x. For example, at x≈1.57 (π/2) y is yPos+0.9, and at every
        // multiple of π it lands back at yPos.
        float myNewY = yPos + Mathf.Abs(myJumpHeight * (Mathf.Sin(myNewX)));

        myTransform.position = new Vector3(myNewX, myNewY, 6);
    }
}
