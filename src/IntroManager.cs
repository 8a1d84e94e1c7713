/*
 * Plays the intro sequence. Start reads the spawn positions from the two child holders of
 * thisSpawnPoints. A coroutine then places the cart, two further objects and the player at the
 * first left spawn point, two seconds apart. When PlayerIntroMovement reports the player at the
 * center, it activates the fruit spawner, and when IntroFruitSpawner reports all fruits down, it
 * shows the game name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroManager : MonoBehaviour {

    public GameObject thisSpawnPoints;
    public List<Vector3> thisLeftSpawnVectors;
    public List<Vector3> thisRightSpawnVectors;

    public GameObject thisCart;
    public GameObject thisPlayer;
    public GameObject thisEre;
    public GameObject thisEfe;
    public GameObject thisGameName;

    public GameObject thisFruitSpawner;

    float mySpawnInterval;
    float myScaleNormal;

    public delegate void NameOnPlace();
    public event NameOnPlace onNameOnPlace;

    IEnumerator thisInstantiateCoroutine;

	void Start () {
        mySpawnInterval = 2f;
        myScaleNormal = 1f;

        thisInstantiateCoroutine = GameObjectPlaceInterval();

        GetSpawnLocations();
        StartCoroutine(thisInstantiateCoroutine);
    }

    void Update () {
		
	}


    /// <summary>
    /// OnEnable runs before Start, so both handlers are in place before the sequence begins.
    /// OnDisable removes them so the static events keep no handler of a disabled manager.
    /// </summary>
    void OnEnable()
    {
        PlayerIntroMovement.onPlayerReachesCenter += LaunchFruits;
        IntroFruitSpawner.onAllFruitsDown += ShowGameName;
    }

    void OnDisable()
    {
        PlayerIntroMovement.onPlayerReachesCenter -= LaunchFruits;
        IntroFruitSpawner.onAllFruitsDown -= ShowGameName;
    }

    
	/// <summary>
	/// Child 0 holds the left points and child 1 the right points. Positions are appended in child
	/// order, so index 0 is the first child.
	/// </summary>
	void GetSpawnLocations () 
    {
        Transform leftObjectSpawner, rightObjectSpawner;
        leftObjectSpawner = thisSpawnPoints.transform.GetChild(0).transform;
        rightObjectSpawner = thisSpawnPoints.transform.GetChild(1).transform;

        foreach ( Transform t in leftObjectSpawner ) {
            thisLeftSpawnVectors.Add(t.position);
        }

        foreach (Transform t in rightObjectSpawner) {
            thisRightSpawnVectors.Add(t.position);
        }

    }


    void PlaceGameObjectOnScreen ( GameObject tgo, Vector3 tvector, float tscale ) {
        GameObject thisObject;
        // Looked up by name on every call, and each spawned object is parented under it.
        Transform root = GameObject.Find("root").transform;
        thisObject = Instantiate(tgo, tvector, Quaternion.identity );
        thisObject.transform.localScale = new Vector3(tscale, tscale, 1f);
        thisObject.transform.SetParent(root.transform);
    }


    IEnumerator GameObjectPlaceInterval() {

        // The cart and the next two objects sit slightly below the spawn point, by 0.4 and 0.7
        // units; the player uses the point as it is.
        PlaceGameObjectOnScreen ( thisCart, thisLeftSpawnVectors[0] - new Vector3 ( 0f, 0.4f, 0f), myScaleNormal );
        yield return new WaitForSecondsRealtime( mySpawnInterval );

        PlaceGameObjectOnScreen ( thisEfe, thisLeftSpawnVectors[0] - new Vector3 ( 0f, 0.7f, 0f), myScaleNormal );
        yield return new WaitForSecondsRealtime( mySpawnInterval );

        PlaceGameObjectOnScreen ( thisEre, thisLeftSpawnVectors[0] - new Vector3 ( 0f, 0.7f, 0f), myScaleNormal );
        yield return new WaitForSecondsRealtime( mySpawnInterval );
        
        PlaceGameObjectOnScreen ( thisPlayer, thisLeftSpawnVectors[0], myScaleNormal );

    }


    void LaunchFruits()
    {
        // Activating the spawner lets its Start run, and that starts the fruit drops.
        thisFruitSpawner.SetActive(true);
    }


    void ShowGameName () {
        thisGameName.SetActive(true);
    }


    /// <summary>
    /// Raises the instance event for its subscribers.
    /// </summary>
    public void OnNameOnPlace()
    {
        onNameOnPlace();
    }



}
