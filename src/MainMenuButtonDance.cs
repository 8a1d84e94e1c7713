/*
 * Tilts a menu button between a random positive and negative angle of 1–3 degrees, pausing 0.6–0.9
 * s each way; both values are drawn once in Start. Each cycle ends by starting the coroutine
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class MainMenuButtonDance : MonoBehaviour
{
    public Transform thisTransform;
    float myRandomAngle;
    float myNextRotationTime;

    void Start()
    {
        thisTransform = transform;
        myRandomAngle = Random.Range(1f, 3f);
        myNextRotationTime = Random.Range(0.6f, 0.9f);
        StartCoroutine(MySmallDance());
    }


    IEnumerator MySmallDance()
    {
        // Assigned absolutely, so the tilt stays between the two angles.
        thisTransform.rotation = Quaternion.Euler(0f, 0f, myRandomAngle);
        yield return new WaitForSecondsRealtime(myNextRotationTime);
        thisTransform.rotation = Quaternion.Euler(0f, 0f, -myRandomAngle);
        yield return new WaitForSecondsRealtime(myNextRotationTime);
        StartCoroutine(MySmallDance());
    }
}
