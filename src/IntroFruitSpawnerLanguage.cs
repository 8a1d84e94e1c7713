/*
 * Drops a random fruit prefab below this object once a second for as long as the component runs,
 * with no count and no stop condition. Unlike IntroFruitSpawner, it spawns across half the
 * collider width on each side and raises no event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroFruitSpawnerLanguage : MonoBehaviour
{
	public Transform thisTransform;

    
    public List<GameObject> myFruits;

    public Collider2D myCollider;
	public Vector3 myColliderSize;

	public float myFruitSpawnPoint;
	public float mySizeX;
	public float mySizeY;

	public float myFruitInterval;

	IEnumerator myFruitCoroutine;

    void Start ()
	{
		thisTransform = transform;

		myCollider = thisTransform.GetComponent<Collider2D> ();
		myColliderSize = myCollider.bounds.size;

		mySizeX = myColliderSize.x / 2;
		mySizeY = myColliderSize.y;

		// One second between drops, measured in real time so that the time scale does not slow it.
		myFruitInterval = 1;    

        myFruitCoroutine = LoopDropFruits (myFruitInterval);

		StartCoroutine (myFruitCoroutine);
	}


	void Update ()
	{
        
	}


	void DropFruits ()
	{	
		Vector3 _thisRandomPosition;

		int myFruitRandomNumber;
		// The upper bound is exclusive, so the index runs 0–8 and myFruits needs nine prefabs.
		myFruitRandomNumber = Random.Range (0, 9);

        GameObject go;
        go = myFruits[myFruitRandomNumber];

		// World-space x between minus and plus half the collider width, for example -4 to 4 for a
		// width of 8.
		myFruitSpawnPoint = Random.Range ( -mySizeX, mySizeX );

		_thisRandomPosition = new Vector3 (myFruitSpawnPoint, thisTransform.position.y - mySizeY, thisTransform.position.z);

		GameObject thisSpawnFruit;

		thisSpawnFruit = Instantiate (go, _thisRandomPosition, Quaternion.identity);

		thisSpawnFruit.transform.SetParent(thisTransform);

	}


	IEnumerator LoopDropFruits (float timeInterval)
	{
		while (true) {

			DropFruits ();

			yield return new WaitForSecondsRealtime (timeInterval);

		}
	}




}
