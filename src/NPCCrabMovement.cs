/*
 * Walks a crab back and forth between x=-9 and 9 at 2 units/s, bobs it within 0.2 units of its
 * starting height, and rocks it between two tilt angles. Update runs both movements only while
 * amIResting is false, but the rocking coroutine started in Start keeps running either way. The
 * direction flags flip only once the position is past a bound, so the crab overshoots by up to one
 * frame's step before turning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NPCCrabMovement : MonoBehaviour
{
    public bool amIResting;

    public Transform myTransform;
    float myRandomAngle;
    float myNextRotationTime;

    float myXDisplacementWide;
    float myYDisplacementShort;

    float mySpeed;
    float mySpeedY;
    float myYBasePosition;

    bool _leftToRight = true;
    bool _upToDown = true;

    // Start is called before the first frame update
    void Start()
    {
        myTransform = this.transform;

        myYDisplacementShort = 0.2f;
        myXDisplacementWide = 9;
        myYBasePosition = myTransform.position.y;

        mySpeed = 2.0f;
        mySpeedY = 0.5f;
        // Each crab picks its tilt once, 5 to 20 degrees each way, and a hold time of 0.1 to 0.2 s
        // per tilt.
        myRandomAngle = Random.Range(5f, 20f);
        myNextRotationTime = Random.Range(0.1f, 0.2f);

        StartCoroutine(MySmallDance());
    }

    // Update is called once per frame
    void Update()
    {
        if (!amIResting)
        {
            MyMoving();
            MoveUpDown();
        }
        else
        {
            
        }
        
        
    }

    /// <summary>
    /// Holds +angle and then -angle, each for myNextRotationTime of real time, and then starts a
    /// fresh copy of itself to keep looping.
    /// </summary>
    IEnumerator MySmallDance()
    {
        myTransform.rotation = Quaternion.Euler(0, 0, myRandomAngle);
        yield return new WaitForSecondsRealtime(myNextRotationTime);
        myTransform.rotation = Quaternion.Euler(0, 0, -myRandomAngle);
        yield return new WaitForSecondsRealtime(myNextRotationTime);
        StartCoroutine(MySmallDance());
    }

    IEnumerator MySmallWait()
    {
        
        yield return new WaitForSecondsRealtime(myNextRotationTime);
        
    }


void MyMoving()
    {

        float xPos = myTransform.position.x;

        // For example, at x=9.03 the flag becomes false and this frame already moves left.
        if (xPos > myXDisplacementWide)
        {
            _leftToRight = false;
        }
        if (xPos < -myXDisplacementWide)
        {
            _leftToRight = true;
        }

        if (!_leftToRight)
        {
            myTransform.position -= new Vector3(mySpeed * Time.deltaTime, 0, 0);
        }
        if (_leftToRight)
        {
            myTransform.position += new Vector3(mySpeed * Time.deltaTime, 0, 0);
        }

    }

    void MoveUpDown()
    {
        float yPos = myTransform.position.y;
       

        // _upToDown true means sinking. It starts true, so the crab first sinks to base-0.2 and
        // then rises to base+0.2.
        if (yPos < myYBasePosition - myYDisplacementShort)
        {
            _upToDown = false;
        }
        if (yPos > myYBasePosition + myYDisplacementShort)
        {
            _upToDown = true;
        }

        if (_upToDown)
        {
            myTransform.position -= new Vector3(0, mySpeedY * Time.deltaTime, 0);
        }
        if (!_upToDown)
        {
            myTransform.position += new Vector3(0, mySpeedY * Time.deltaTime, 0);
        }
    }
}
