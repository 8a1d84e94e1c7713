/*
 * Each frame, reads levelID from the PlayLevelManager on the LevelManager object. While the game
 * is not over, it sets the landscape sprite, the landmarks shown and the landscape's height.
 * Separately, it turns on one of three animals. Level numbers here are 1-based, and
 * SwitchLandscape gets levelID-1. Everything is reapplied every frame, so the scene follows a
 * levelID change on the next frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayBackgroundManager : MonoBehaviour
{
    public Transform thisTransform;
    [SerializeField] public List<Sprite> thisLandscapes;
    public Transform thisLandscapePlace;
    public Vector3 thisLandscapePlaceVector;
    public SpriteRenderer thisLandscapeSprite;
    public int thisLevel;

    public GameObject theAnimals;


    PlayLevelManager playLevelManager;

    bool isGameOver;

    void Start()
    {

        thisTransform = this.transform;

        thisLandscapePlace = thisTransform.GetChild(1).transform;

        playLevelManager = GameObject.Find("LevelManager").GetComponent<PlayLevelManager>();

        thisLandscapePlaceVector = thisLandscapePlace.position;

        thisLandscapeSprite = thisLandscapePlace.GetComponent<SpriteRenderer>();

        // The animals' parent is child 2 of the landscape place, which is the same child
        // SwitchLandscape reads as pyramidsObj and never toggles.
        theAnimals = thisTransform.GetChild(1).transform.GetChild(2).gameObject;




        
    }

    // Update is called once per frame
    void Update()
    {
        thisLevel = playLevelManager.levelID;
        LevelUp();
        ActivateNPC();
    }

    

    void SwitchLandscape(int levelid)
    {
        //landscape envos
        bool isDaytime = playLevelManager.isDaytime;
        GameObject etnaObj = thisLandscapePlace.GetChild(0).gameObject;
        GameObject ancientObj = thisLandscapePlace.GetChild(1).gameObject;
        GameObject desertHouseObj = thisLandscapePlace.GetChild(3).gameObject;
        GameObject pyramidsObj = thisLandscapePlace.GetChild(2).gameObject;
        GameObject icelandCabinObj = thisLandscapePlace.GetChild(4).gameObject;
        
        // thisLandscapes needs an entry for every level; for example level 1 uses index 0.
        thisLandscapeSprite.sprite = thisLandscapes[levelid];

        // levelid is 0-based here, so 1 and 3 are levels 2 and 4. Etna sits at y -1 on the first
        // and -3 on the second.
        if ((levelid == 1) || (levelid == 3))
        {
            etnaObj.SetActive(true);
            if (levelid == 3)
            {
                etnaObj.transform.position = new Vector3(etnaObj.transform.position.x, -3.0f, etnaObj.transform.position.z);
            }
            else
            {
                etnaObj.transform.position = new Vector3(etnaObj.transform.position.x, -1.0f, etnaObj.transform.position.z);
            }
            
        }
        else
        {
            etnaObj.SetActive(false);
        }

        if (levelid == 7)
        {
            ancientObj.SetActive(true);
        }
        else
        {
            ancientObj.SetActive(false);
        }

        // The desert house shows only on levelid 3 at night; isDaytime is read fresh on each call.
        if ((levelid == 3) && (!isDaytime))
        {
            desertHouseObj.SetActive(true);
        }
        else
        {
            desertHouseObj.SetActive(false);
        }


        if (levelid == 5)
        {
            icelandCabinObj.SetActive(true);
        }
        else
        {
            icelandCabinObj.SetActive(false);
        }
    }

    void LevelUp()
    {
        // After game over, the landscape stays as it was last set, while ActivateNPC still runs
        // from Update.
        isGameOver = playLevelManager.isGameOver;
        if (!isGameOver)
        {
            //change landscape
            SwitchLandscape(thisLevel-1);
            // Level 2 lowers the landscape place to -1.5, and every other level puts it at -0.4.
            // Its children, the landmarks and animals, move with it.
            if (thisLevel == 2)
            {
                thisLandscapePlace.position = new Vector3(thisLandscapePlace.position.x, -1.5f, thisLandscapePlace.position.z);
            }
            else
            {
                thisLandscapePlace.position = new Vector3(thisLandscapePlace.position.x, -0.4f, thisLandscapePlace.position.z);
            }
        }

    }


    //animals
    void ActivateNPC()
    {
        GameObject crabObj = theAnimals.transform.GetChild(0).gameObject;
        GameObject sheepObj = theAnimals.transform.GetChild(1).gameObject;
        GameObject rabbitObj = theAnimals.transform.GetChild(2).gameObject;
        
        // Compares the 1-based level: crab on level 2, sheep on level 3, rabbit on level 8, and
        // none on any other.
        if (thisLevel == 2)
        {
            crabObj.SetActive(true);
        }
        else
        {
            crabObj.SetActive(false);
        }

        if (thisLevel == 3)
        {
            sheepObj.SetActive(true);
        }
        else
        {
            sheepObj.SetActive(false);
        }

        if (thisLevel == 8)
        {
            rabbitObj.SetActive(true);
        }
        else
        {
            rabbitObj.SetActive(false);
        }
    }
}
