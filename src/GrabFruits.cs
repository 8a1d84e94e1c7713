using UnityEngine;

public class GrabFruits : MonoBehaviour {

    public Transform myTransform;
    public PolygonCollider2D myCartCollider;

    // Count of fruits grabbed in array
    public int goodFruitsGrabbed;

    // Passed to GameManger
    public bool allFruitsGrabbed;

    // Start asks - when this is at zero
    public bool canAssignInfoPanel;

    // play scene
    public GameObject infoPanel;

    // Update display panel - Update()
    public PlayScoreManager playScoreManager;

    // Assigned in Start
    public GameObject thePlayer;

    // Control FX and Audio
    public ParticleSystem theFlyFX;
    public ParticleSystem theButterflyFX;

    public AudioSource theFlySound;
    public AudioSource theButterflySound;
    public AudioSource theGrabbedSound;

    // Use this for initialization
    void Start () {

        myTransform = transform;
        myCartCollider = myTransform.GetComponent<PolygonCollider2D>();


        // Player child 7 holds the effects: 0 stars, 1 fly and 2 butterfly, each with its own
        // AudioSource. Child 6 holds the grab sound.
        thePlayer = GameObject.FindGameObjectWithTag("Player");
        theFlyFX = thePlayer.transform.GetChild(7).transform.GetChild(1).GetComponent<ParticleSystem>();
        theButterflyFX = thePlayer.transform.GetChild(7).transform.GetChild(2).GetComponent<ParticleSystem>();

        theFlySound = thePlayer.transform.GetChild(7).transform.GetChild(1).GetComponent<AudioSource>();
        theButterflySound = thePlayer.transform.GetChild(7).transform.GetChild(2).GetComponent<AudioSource>();
        theGrabbedSound = thePlayer.transform.GetChild(6).GetComponent<AudioSource>();

    }
	
	// Update is called once per frame
	void Update () {

        // To assign play navigation
        if (canAssignInfoPanel) {
            // Runs only on the frame after the flag is set. The Inspector or other code must set
            // it once the play panel exists.
            AssignInfoPanel();
            canAssignInfoPanel = false;
        }

        // completed level
        if (goodFruitsGrabbed == 9) {

            // The count is reset before the completion flag is raised. allFruitsGrabbed is never
            // cleared in this class.
            ResetFruitCount();
            // ----------------------------------- 
            // allFruitsGrabbed boolean is connected in Inspector to other Game Object in Scene - GameManager, to control level state
            allFruitsGrabbed = true;
            // -----------------------------------
        }

    }

    // Called when this collides with another in scene
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Plays for every trigger entry, including objects with neither fruit tag.
        theGrabbedSound.Play();

        // Wrong fruit - does not matter which - remove it, and play fx and sound
        if (other.gameObject.tag == "Fruit")
        {
            Destroy(other.gameObject);
            theFlyFX.Play();
            theFlySound.Play();

            // Adds to GameData.totalScore, which counts penalties.
            GameData.wrongFruitsGrabbed++;
        }

        // Correct fruit - grabbed by cart on screen, play its place in the Scorekeeper
        // Play fx
        if (other.gameObject.tag == "GoodFruit")
        {
            // Increment good fruit grabbed
            goodFruitsGrabbed++;

            // The HUD receives the count after the increment, from 1 up to 9.
            theButterflyFX.Play();
            theButterflySound.Play();

            // Display score on panel in play scene --- HUD
            playScoreManager.PlaceFruitInPlace(goodFruitsGrabbed);

            Destroy(other.gameObject);
        }
    }

    // Reset Fruit Count --- level completed
    void ResetFruitCount() {
        goodFruitsGrabbed = 0;
    }

    // Play Scene Only - assigning Panel for next section - Navigation on right of screen
    void AssignInfoPanel() {
        GameObject playPanel = GameObject.FindGameObjectWithTag("PanelLevelInfo");
        // Both lookups happen in the same frame.
        if (playPanel == null) {
            // If this does first time, will search again to find score info tag
            playPanel = GameObject.FindGameObjectWithTag("PanelLevelInfo");
        }

        infoPanel = playPanel;
        playScoreManager = infoPanel.GetComponent<PlayScoreManager>();
    }


}
