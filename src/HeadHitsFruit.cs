using UnityEngine;

public class HeadHitsFruit : MonoBehaviour {


    public Transform myTransform;

    // Play FX
    public GameObject thePlayer;

    // Control FX and Audio
    public ParticleSystem theStarsFX;

    // KnockedFruitShrinkDestroy - in the Headpivot pre-fab
    // Passed, preset in scene
    public GameObject myFruitChof;

    // Current instantiation
    public GameObject theChof;

    // Component of head
    public CircleCollider2D myHeadCollider;


    // SFX
    public AudioSource myAudioSource;


    void Start () {

        // Child of Cart - stops flies from lifting, cart becomes anchor
        myTransform = transform;
        myHeadCollider = myTransform.GetComponent<CircleCollider2D>();

        thePlayer = GameObject.FindGameObjectWithTag("Player");
        theStarsFX = thePlayer.transform.GetChild(7).transform.GetChild(0).GetComponent<ParticleSystem>();
        myAudioSource = myTransform.GetComponent<AudioSource>();
    }
	

	void Update () {

    }



    private void OnTriggerEnter2D(Collider2D other)
    {

        // Plays for every trigger entry, not only fruit.
        myAudioSource.Play();
        // The splash is placed at the fruit's position with z flattened to 0.
        if (other.gameObject.tag == "Fruit" || other.gameObject.tag == "GoodFruit")
        {
            // Position of other object when it collided
            Vector3 whereToPutIt = new Vector3(other.transform.position.x, other.transform.position.y, 0);

            // Current instantiation
            theChof = Instantiate(myFruitChof, whereToPutIt, Quaternion.identity);

            // Adds one to the penalty total in GameData.totalScore.
            GameData.hitOnHeadFruits++;
            theStarsFX.Play();
            Destroy(other.gameObject);
            // Each splash removes itself after 0.5 seconds. theChof holds only the most recent
            // one.
            Destroy(theChof, 0.5f);
        }

    }
}
