/*
 * Slides a level banner in from the left and, once it has arrived, tells PlayLevelManager to start
 * throwing fruits. It slides back out after something else sets doLevelComplete. Update polls both
 * flags every frame. At the end the panel only raises doDestroyMe and does not destroy itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayLGamePanel : MonoBehaviour
{
    public Transform myTransform;
    public GameObject myLevelManager;
    public Vector3 myHidingPosition;
    public Vector3 myShowingPosition;
    public bool doShowPanel;
    public bool doDestroyMe;
    public bool doLevelComplete;
    
    private PlayLevelManager playLevelManager;
    private bool isGameOver;
    private float timer;

    // Start is called before the first frame update
    void Start()
    {
        myTransform = transform;
        myLevelManager = GameObject.Find("LevelManager");
        playLevelManager = myLevelManager.GetComponent<PlayLevelManager>();
        
        myHidingPosition = new Vector3(-11.0f, 0, 0);
        myShowingPosition = new Vector3(-7.0f, 0, 0);
        doShowPanel = playLevelManager.showPlayPanel;
        doLevelComplete = false;
        doDestroyMe = false;
        
        SetLevelInPanel();
    }

    // Update is called once per frame
    void Update()
    {
        if (doShowPanel)
        {
            MoveToLocation();
            CheckShowComplete();
        }

        if (doLevelComplete)
        {
            doShowPanel = false;
            MoveToHide();
            CheckHideComplete();
        }
    }

    void MoveToLocation()
    {
        // At 50 units per second, the 4-unit gap between x = -11 and x = -7 takes about 0.08
        // seconds. MoveTowards lands exactly on the target, so the equality checks below can
        // succeed.
        myTransform.position = Vector3.MoveTowards(myTransform.position, myShowingPosition, 50f * Time.deltaTime );
    }

    void MoveToHide()
    {
        myTransform.position = Vector3.MoveTowards(myTransform.position, myHidingPosition, 50f * Time.deltaTime );
    }


    void CheckHideComplete()
    {
        if (myTransform.position == myHidingPosition)
        {
            doDestroyMe = true;
        }
    }

    void CheckShowComplete()
    {
        // This holds on every frame spent at the showing position, so startThrowingFruits is set
        // again on each of those frames.
        if (myTransform.position == myShowingPosition)
        {
            GameObject myLevelManager = GameObject.Find("LevelManager");
            PlayLevelManager playLevelManager = myLevelManager.GetComponent<PlayLevelManager>();
            playLevelManager.startThrowingFruits = true;
        }
    }
    
    void SetLevelInPanel()
    {
        var myLevelText = myTransform.GetChild(0).transform.GetComponentInChildren<Text>();

        // The text reads GameData.playLevelLevel, a space, then the level ID.
        myLevelText.text = GameData.playLevelLevel + " " + playLevelManager.levelID;
    }
    
}
