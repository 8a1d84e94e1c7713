/*
 * Walks a sheep back and forth between x=2 and 9 at 0.5 units/s and flips its child sprite to face
 * the way it walks. It plays myAudioClip when it turns at the left bound. A coroutine rocks it ±2
 * degrees, switching every 0.75 s of real time. Start needs an AudioSource on this object and a
 * SpriteRenderer on its first child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NPCSheepMovement : MonoBehaviour
{
    public Transform myTransform;
    public SpriteRenderer mySprite;
    public AudioSource myAudioSource;
    public AudioClip myAudioClip;

    float myXMax;
    float myXMin;

    float mySpeed;

    float myRandomAngle;
    float myNextRotationTime;
    bool _leftToRight = true;

    // Start is called before the first frame update
    void Start()
    {
        myTransform = this.transform;

        myXMax = 9.0f;
        myXMin = 2.0f;
        mySpeed = 0.5f;
        myRandomAngle = 2.0f;
        myNextRotationTime = 0.75f;

        myAudioSource = myTransform.GetComponent<AudioSource>();

        mySprite = myTransform.GetChild(0).GetComponent<SpriteRenderer>();
        // Starts flipped because _leftToRight begins true; flipX true is the right-facing look,
        // the same as in the left-bound branch below.
        mySprite.flipX = true;

        StartCoroutine(MySmallDance());
    }

    // Update is called once per frame
    void Update()
    {
        MyMoving();
        
        
    }

    void MyMoving()
    {

        float xPos = myTransform.position.x;

        if (xPos > myXMax)
        {
            _leftToRight = false;
            mySprite.flipX = false;
        }
        // The clip plays on a frame where x is below 2. Because the next step moves right, this is
        // normally once per turn.
        if (xPos < myXMin)
        {
            _leftToRight = true;
            mySprite.flipX = true;
            myAudioSource.PlayOneShot(myAudioClip, 1.0f);

        }

        if (_leftToRight)
        {
            myTransform.position += new Vector3(mySpeed * Time.deltaTime, 0, 0);
        }
        if (!_leftToRight)
        {
            myTransform.position -= new Vector3(mySpeed * Time.deltaTime, 0, 0);
        }

    }

    /// <summary>
    /// Same tilt loop as the crab's: hold +2 degrees, then -2, 0.75 s of real time each, and then
    /// restart.
    /// </summary>
    IEnumerator MySmallDance()
    {
        myTransform.rotation = Quaternion.Euler(0, 0, myRandomAngle);
        yield return new WaitForSecondsRealtime(myNextRotationTime);
        myTransform.rotation = Quaternion.Euler(0, 0, -myRandomAngle);
        yield return new WaitForSecondsRealtime(myNextRotationTime);
        StartCoroutine(MySmallDance());
    }


}
