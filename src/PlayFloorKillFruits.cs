using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// PlayFloorKillFruits is a behaviour put on the Floor collider to destroy stuff falling there.
/// </summary>



public class PlayFloorKillFruits : MonoBehaviour
{


    public Transform myTransform;
    public Collider2D myCollider;

    public GameObject myFruitChof;
    public GameObject theChof;

    public AudioSource myAudioSource;

    void Start()
    {

        myTransform = this.transform;
        myCollider = myTransform.GetComponent<Collider2D>();
        myAudioSource = myTransform.GetComponent<AudioSource>();

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // The sound plays for anything that enters the trigger, even objects that are neither
        // fruit tag.
        myAudioSource.Play();
        Vector3 boxPosition = new Vector3(other.transform.position.x, other.transform.position.y, 0.0f);

        if (other.gameObject.tag == "Fruit")
        {
            theChof = Instantiate(myFruitChof, boxPosition, Quaternion.identity);  //Make a chof.
            Destroy(other.gameObject);  //Destroy what hit us.

        }

        if (other.gameObject.tag == "GoodFruit")
        {
            theChof = Instantiate(myFruitChof, boxPosition, Quaternion.identity);
            Destroy(other.gameObject);
            // Only fruits tagged GoodFruit by the spawner count as missed.
            GameData.goodFruitsFallen += 1;  //We didn't grab a correct fruit in time, so count it against us.
        }

        // If nothing tagged arrived, theChof still holds the last chof, or null, which Destroy
        // ignores.
        Destroy(theChof, 0.5f);  //Kill off chof after half a second.
        
    }

}
