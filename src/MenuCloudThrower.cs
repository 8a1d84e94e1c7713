/*
 * Spawns a random cloud prefab as a child of this object every 3 seconds of real time, using a
 * coroutine started in Start that loops for the object's life. Each cloud starts at this object's
 * position, shifted up or down by at most 0.5 units.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuCloudThrower : MonoBehaviour
{
    public List<GameObject> thisClouds;
    Transform myTransform;

    float myInterval;
    IEnumerator myCloudInterval;
    // Start is called before the first frame update
    void Start()
    {
        myTransform = this.transform;

        myInterval = 3.0f;

        myCloudInterval = CloudInterval();
        StartCoroutine(myCloudInterval);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void SendCloud()
    {
        // The int upper bound is exclusive, so this gives -5..5, which the next line turns into
        // -0.5..0.5 in steps of 0.1.
        int rdValueY = Random.Range(-5, 6);
        float yOffSet = rdValueY * 0.1f;

        // Picks indices 0..8, so thisClouds must hold at least nine prefabs.
        int rdValue = Random.Range(0, 9);

        GameObject newCloud = Instantiate(thisClouds[rdValue], new Vector3(myTransform.position.x, myTransform.position.y + yOffSet, myTransform.position.z), Quaternion.identity); //instantiate cube and rotation
        newCloud.transform.SetParent(myTransform);
    }

    IEnumerator CloudInterval()
    {
        while (true)
        {
            // Real-time waits keep clouds coming even while Time.timeScale is 0.
            yield return new WaitForSecondsRealtime(myInterval);
            SendCloud();
        }
    }
}
