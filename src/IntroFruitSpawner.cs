/*
 * Runs the intro fruit shower. On Start it silences the intro player's AudioSource and starts a
 * coroutine that drops a random fruit prefab below this object on each tick. Update watches the
 * drop count, and once more than myFruitMax fruits have fallen it stops the coroutine and raises
 * the static onAllFruitsDown event, which IntroManager uses to show the game name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroFruitSpawner : MonoBehaviour
{
	public Transform thisTransform;
    public Transform introPlayer;
    public AudioSource introPlayerSound;


    public List<GameObject> myFruits;

    public Collider2D myCollider;
	public Vector3 myColliderSize;

	public float myFruitSpawnPoint;
	public float mySizeX;
	public float mySizeY;

	public float myFruitInterval;
	public int myFruitCount;
	public int myFruitMax;

	IEnumerator myFruitCoroutine;

    public delegate void AllFruitsDown();
    public static event AllFruitsDown onAllFruitsDown;


    void Start ()
	{
		thisTransform = transform;
        introPlayer = GameObject.FindGameObjectWithTag("IntroPlayer").transform;
        introPlayerSound = introPlayer.GetComponent<AudioSource>();

		myCollider = thisTransform.GetComponent<Collider2D> ();
		myColliderSize = myCollider.bounds.size;

		// Half the collider width. DropFruits halves it again to get its spawn range.
		mySizeX = myColliderSize.x / 2;
		mySizeY = myColliderSize.y;

		myFruitCount = 0;
		myFruitMax = 180;

        // WaitForSecondsRealtime is checked once per frame, so at this interval the drops run at
        // about one per frame.
        myFruitInterval = 0.0005f;


        myFruitCoroutine = LoopDropFruits (myFruitInterval);
        
        introPlayerSound.Stop();

		StartCoroutine (myFruitCoroutine);
	}


	void Update ()
	{
        // The check would stay true on later frames, so the spawner switches itself off once the
        // event is raised.
        if ( myFruitCount > myFruitMax )
        {
            StopCoroutine(myFruitCoroutine);
            OnAllFruitsDown();
            enabled = false;
        }
	}


	void DropFruits ()
	{	
		// A quarter of the collider width; for example, a width of 8 gives x from -2 to 2. The
		// range is in world x and is not offset by this object's x.
		float _mySizeX = mySizeX / 2;
		Vector3 _thisRandomPosition;

		int myFruitRandomNumber;
		// Integer Random.Range excludes its upper bound, so the index runs 0–8 and myFruits needs
		// at least nine entries.
		myFruitRandomNumber = Random.Range (0, 9);

        GameObject go;
        go = myFruits[myFruitRandomNumber];

		myFruitSpawnPoint = Random.Range (-_mySizeX, _mySizeX);

		// Spawns the fruit one collider height below this object's position.
		_thisRandomPosition = new Vector3 (myFruitSpawnPoint, thisTransform.position.y - mySizeY, thisTransform.position.z);

		GameObject thisSpawnFruit;

		thisSpawnFruit = Instantiate (go, _thisRandomPosition, Quaternion.identity);

		thisSpawnFruit.transform.SetParent(thisTransform);

	}


	IEnumerator LoopDropFruits (float timeInterval)
	{
		while (true) {

			DropFruits ();
			// The count goes up after each drop, so with myFruitMax at 180, Update sees the limit
			// passed after the 181st fruit.
			myFruitCount++;

			yield return new WaitForSecondsRealtime (timeInterval);

		}
	}

    public void OnAllFruitsDown()
    {
        onAllFruitsDown();
    }
}
