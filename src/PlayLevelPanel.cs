/*
 * Drops the level intro panel from above, shows the level texts and a randomly chosen good fruit,
 * and lifts the panel away after four seconds. Start picks the fruit, fills the texts and starts a
 * real-time timer that sets doShowPanel to false. Update runs the entry slide with its sound while
 * doShowPanel is true, and the exit slide with its sound once it is false. A second coroutine
 * marks each sound finished after its clip length. The panel raises doDestroyMe only when it is
 * back at the hidden position and its exit sound is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayLevelPanel : MonoBehaviour
{
    public Transform myTransform;
    public List<GameObject> theFruits;
    public Vector3 myHidingPosition;
    public Vector3 myShowingPosition;
    public bool doShowPanel;
    public bool doDestroyMe;
    /// <summary>
    /// Index into theFruits chosen in DecideGoodFruit, from 0 to 8.
    /// </summary>
    public int goodFruitType;
    public List<Sprite> myLevelNumbers;
    public AudioSource myAudioSource;
    public AudioClip mySoundIn;
    public AudioClip mySoundOut;

    public bool finishedSoundIn;
    public bool finishedSoundOut;

    private IEnumerator myTimeToShowPanel;
    private IEnumerator clipWait;

    private float myPanelShowtime;
    
    // Start is called before the first frame update
    void Start()
    {
        myTransform = transform;
        
        myHidingPosition = new Vector3(0, 10, 0);
        myShowingPosition = new Vector3(0, 2.5f, 0);
        doShowPanel = true;
        doDestroyMe = false;
        finishedSoundIn = false;
        finishedSoundOut = false;

        myAudioSource = myTransform.GetComponent<AudioSource>();
        myPanelShowtime = 4.0f;

        SetLevelInPanel();
        goodFruitType = DecideGoodFruit();
        
        myTimeToShowPanel = PanelShowTime(myPanelShowtime);
        // The timer uses real time, so the 4 seconds pass regardless of Time.timeScale, while the
        // slides use scaled deltaTime.
        StartCoroutine(myTimeToShowPanel);
    }

    // Update is called once per frame
    void Update()
    {
        if (doShowPanel)
        {
            MoveToLocation();
        }
        if (!doShowPanel)
        {
            MoveToHide();
            CheckHideComplete();
        }
    }

    void MoveToLocation()
    {
        myAudioSource.clip = mySoundIn;
        var myClipLength = myAudioSource.clip.length;

        // Plays the clip once: after the first run finishedSoundIn stays true, so later frames
        // never restart it. The waiter is built only when started, so StopCoroutine below stops
        // the one that runs.
        if (myAudioSource.isPlaying == false && finishedSoundIn == false)
        {
            myAudioSource.Play();
            clipWait = AudioClipWait(myClipLength, 0);
            StartCoroutine(clipWait);
        }

        if (myAudioSource.isPlaying && finishedSoundIn)
        {
            myAudioSource.Stop();
            StopCoroutine(clipWait);
        }

        myTransform.position = Vector3.MoveTowards(myTransform.position, myShowingPosition, 30f * Time.deltaTime );
    }

    void MoveToHide()
    {
        myAudioSource.clip = mySoundOut;
        var myClipLength = myAudioSource.clip.length;

        // Uses the same play-once pattern as the entry sound, keyed on finishedSoundOut.
        if (myAudioSource.isPlaying == false && finishedSoundOut == false)
        {
            myAudioSource.Play();
            clipWait = AudioClipWait(myClipLength, 1);
            StartCoroutine(clipWait);
        }

        if (myAudioSource.isPlaying && finishedSoundOut)
        {
            myAudioSource.Stop();
            StopCoroutine(clipWait);
        }

        myTransform.position = Vector3.MoveTowards(myTransform.position, myHidingPosition, 30f * Time.deltaTime );
    }
    void CheckHideComplete()
    {
        // Both conditions are required: reaching the top is not enough while the exit sound is
        // still inside its clip length.
        if (myTransform.position == myHidingPosition && finishedSoundOut)
        {
            doDestroyMe = true;
        }

    }

    IEnumerator PanelShowTime(float timeInterval)
    {
        while (true)
        {
            // After the first wait the loop keeps setting doShowPanel to false every 4 seconds,
            // and nothing here sets it back to true.
            yield return new WaitForSecondsRealtime(timeInterval);

            doShowPanel = false;
        }

    }

    /// <summary>
    /// inOut selects the flag: 0 marks the entry sound done and 1 the exit sound; any other value
    /// waits with no effect. The flag is set after each full clipLength of real time.
    /// </summary>
    IEnumerator AudioClipWait(float clipLength, int inOut)
    {
        while (true)
        {
            yield return new WaitForSecondsRealtime(clipLength);
            if (inOut == 0)
            {
                finishedSoundIn = true;
            }
            if (inOut == 1)
            {
                finishedSoundOut = true;
            }
        }
    }

    int DecideGoodFruit()
    {
        Vector3 myGoodFruitPos;
        
        var myFruitPosHolder = myTransform.GetChild(0).transform.GetChild(1).transform.GetChild(0).transform;
        myGoodFruitPos = myFruitPosHolder.position;

        // Integer Random.Range excludes the upper bound, so the index is 0 to 8 and theFruits
        // needs at least nine entries.
        var myGoodFruitType = Random.Range(0,9);
        var myGoodFruit = theFruits[myGoodFruitType];
        var myFruitG = Instantiate(myGoodFruit, myGoodFruitPos, Quaternion.identity);
        // Adds 0.15 to the copy's x and y scale before parenting, so a scale of 1 becomes 1.15.
        myFruitG.transform.localScale += new Vector3(0.15f, 0.15f, 0);
        myFruitG.transform.SetParent(myFruitPosHolder);

        return myGoodFruitType;
    }

    void SetLevelInPanel()
    {
        var myLevelText = myTransform.GetChild(0).transform.GetChild(0).GetComponent<Text>();
        var myGrabText = myTransform.GetChild(0).transform.GetChild(1).GetComponentInChildren<Text>();

        myLevelText.text = GameData.playLevelLevel;
        myGrabText.text = GameData.playLevelGrab;
    }
}
