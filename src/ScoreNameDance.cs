/*
 * Makes an object jitter sideways. It jumps between its start position and a point 0.1 to 0.5
 * units to the left, holding each for the same random 0.5 to 1.1 real seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScoreNameDance : MonoBehaviour
{
    public Transform myTransform;
    public IEnumerator myDance;
    public Vector3 myStartPosition;
    public Vector3 myEndPosition;
    
    
    
    private float myRandomPosition;
    private float myRandomTime;
    
    // Start is called before the first frame update
    void Start()
    {
        myTransform = transform;

        myStartPosition = myTransform.position;
        myEndPosition = myStartPosition;

        myRandomPosition = Random.Range(0.1f, 0.5f);
        myRandomTime = Random.Range(0.5f, 1.1f);

        // An offset of 0.3 from x = 2 gives an end x of 1.7.
        myEndPosition.x = myStartPosition.x - myRandomPosition;

        myDance = NameDance();
        StartCoroutine(myDance);
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator NameDance()
    {
        myTransform.position = myStartPosition;
        yield return new WaitForSecondsRealtime(myRandomTime);
        myTransform.position = myEndPosition;
        yield return new WaitForSecondsRealtime(myRandomTime);
        // Each cycle starts a new coroutine, so myDance refers only to the first one.
        StartCoroutine(NameDance());
    }
}
