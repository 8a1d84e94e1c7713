/*
 * Rocks an object about its z axis, snapping between a random angle of 1 to 10 degrees and its
 * negative, with each pose held 0.3 to 0.7 real seconds. It can also switch on one of its children
 * by index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScoresFruitGlass : MonoBehaviour
{
    public Transform myTransform;
    public List<GameObject> myGlasses;
    public IEnumerator myGlassDance;

    private float myNextRotationTime;
    private float myRandomAngle;

    // Start is called before the first frame update
    void Start()
    {
        myTransform = transform;
        myRandomAngle = Random.Range(1f, 10f);
        myNextRotationTime = Random.Range(0.3f, 0.7f);

        myGlassDance = DancingGlass();
        StartCoroutine(myGlassDance);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Add all children to list
    void PickGlasses()
    {
        var myChildrenMax = myTransform.childCount;
        
        for (int i = 0; i < myChildrenMax; i++)
        {
            myGlasses.Add(myTransform.GetChild(i).gameObject);
        }
    }

    void PickRandomGlass()
    {
        var myChildrenMax = myTransform.childCount;
        // Integer Random.Range excludes childCount, so the pick is a valid child index; with no
        // children, GetChild(0) fails.
        var myRandomGlass = Random.Range(0, myChildrenMax);

        var myGlassGo = myTransform.GetChild(myRandomGlass).gameObject;
        
        myGlassGo.SetActive(true);
        
    }

    /// <summary>
    /// number is used directly as a child index and must be below childCount.
    /// </summary>
    public void SetGlassForScore(int number)
    {
        var myNumberGlass = myTransform.GetChild(number).gameObject;
        myNumberGlass.SetActive(true);
    }

    IEnumerator DancingGlass()
    {
        myTransform.rotation = Quaternion.Euler(0,0,myRandomAngle);
      yield return new WaitForSecondsRealtime(myNextRotationTime);
        myTransform.rotation = Quaternion.Euler(0,0,-myRandomAngle);
        yield return new WaitForSecondsRealtime(myNextRotationTime);
        // Restarts itself every cycle, so the swing continues as long as the coroutine is allowed
        // to run.
        StartCoroutine(DancingGlass());
    }
}
