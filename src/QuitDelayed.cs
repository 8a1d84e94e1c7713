using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Raises GameData.readyToQuit after half a real second, ignoring time scale.
/// </summary>
public class QuitDelayed : MonoBehaviour
{
    private IEnumerator myCoroutine;
    // Start is called before the first frame update
    void Start()
    {
        myCoroutine = WaitToQuit();
        StartCoroutine(myCoroutine);
    }

    // Update is called once per frame
    void Update()
    {
        // Stops the waiter once the flag is set, also if something else set it first.
        if (GameData.readyToQuit)
        {
            StopCoroutine(myCoroutine);
        }
    }

    public IEnumerator WaitToQuit()
    {
        yield return new WaitForSecondsRealtime(0.5f);

        GameData.readyToQuit = true;
    }
}
