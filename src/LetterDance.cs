/*
 * Rocks the object back and forth around z. It sets a fixed tilt, waits, sets the opposite tilt,
 * waits, then starts the coroutine again. The angle (1–10 degrees) and the wait (0.3–0.7 s) are
 * drawn once in Start, so each letter keeps its own rhythm.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LetterDance : MonoBehaviour {

	public Transform thisTransform;
	float myRandomAngle;
    float myNextRotationTime;

	void Start () {
		thisTransform = transform;
		myRandomAngle = Random.Range (1f, 10f);
        myNextRotationTime = Random.Range(0.3f, 0.7f);
        StartCoroutine(MySmallDance());
    }
	

    IEnumerator MySmallDance ()
    {
        // The rotation is assigned rather than added, so it never drifts.
        thisTransform.rotation = Quaternion.Euler(0f, 0f, myRandomAngle);
        yield return new WaitForSecondsRealtime(myNextRotationTime);
        thisTransform.rotation = Quaternion.Euler(0f, 0f, -myRandomAngle);
        yield return new WaitForSecondsRealtime(myNextRotationTime);
        // Each pass starts a new coroutine and the old one then ends, so only one runs at a time.
        StartCoroutine(MySmallDance());
    }
}
