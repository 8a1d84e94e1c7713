using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// PlayFruitSpawner grabs the locations based on the BoxCollider that is attached as a component. It is responsible for spawning the known 
/// set of fruits and is reponsible to choose randomly which one to drop, based on a diverselogic and the outcome is highly variable:</P>
/// https://en.wikipedia.org/wiki/Procedural_generation <BR>
/// It will set the correct fruit based on the GameData fruit that is currently needed to be grabbed. All seperate coroutines.
/// </summary>


public class PlayFruitSpawner : MonoBehaviour
{

    public Transform thisTransform;  //Transform of thrower.

    public List<GameObject> myFruits;  //Fruits list, that the thrower can use.

    public Collider2D myCollider;  //Box collider to pickup size and location of thrower available space. 
    public Vector3 myColliderSize;

    public float myFruitSpawnPoint;  //Keeps track of spawn coords.
    public float mySizeX;
    public float mySizeY;

    public float myFruitInterval;  //Speed factor, dependant on difficulty level.

    public int myGoodFruitType; 
    public int myGoodFruitsChance;  //How many out of hundred will be the good fruit?

    public int myDifficultyLevel;  //Speed factor.

    public List<int> myFruitID;  //List of identification for fruits.
    public List<int> hereFruitID;  //List of identification for non-good fruits.

    PlayLevelPanel playLevelPanel;  //Needs access to this, so knows about client's GoodFruit for this level.

    IEnumerator myFruitCoroutine;  //Loop independantly until good fruit is spottet.
    IEnumerator myWaitCoroutine;  //A little wait for game to get set up by level and number panels, before pursuing.


    void Start()
    {

        thisTransform = this.transform;
        myCollider = thisTransform.GetComponent<BoxCollider2D>();  //Grab collider.
        myColliderSize = myCollider.bounds.size;  //And size.
        // Half width because the spawn x is picked from minus to plus this value around the
        // centre.
        mySizeX = myColliderSize.x / 2.0f;  //As spawnPoint will be randomed per side.
        mySizeY = myColliderSize.y;

        myFruitID = new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 8};

        //A little complex to simply check if GameData knows about difficulty set in Controls. Probably only used for Debugging.
        if (0 <= GameData.difficultySetTo && GameData.difficultySetTo <= 2)  
        {
            myDifficultyLevel = GameData.difficultySetTo;
        }
        else
        {
            myDifficultyLevel = 0;  //Default, difficulty Easy can be changed in Controls.
        }


        SetDifficulty(myDifficultyLevel); //SetDifficultyPeeps.

        playLevelPanel = GameObject.FindGameObjectWithTag("PanelLevelNumber").GetComponent<PlayLevelPanel>();
        // Needs a PanelLevelNumber already in the scene at Start; PlayLevelManager spawns it
        // before the thrower.
        myGoodFruitType = playLevelPanel.goodFruitType;  //Grab the only one we're looking for.
        // Must run after myGoodFruitType is set, since it removes that id from the list.
        hereFruitID = RemainingFruits();

        myGoodFruitsChance = 0;  //Deprecated for someone who decides to add an upgrade function where the pickedupFruit is a good one.

        // Interval is fixed when the coroutine is built; changing myFruitInterval later has no
        // effect.
        myFruitCoroutine = LoopDropFruits(myFruitInterval);  //Using an IEnumerator to drop fruits until we find a good one.
        myWaitCoroutine = WaitForMe(7.0f);  //Am I mad or what?
        // Drops start only after a 7 second delay in game time, which a pause holds.
        StartCoroutine(myWaitCoroutine);

    }


    void Update()
    {
    }

    void DropFruits()
    {
        switch(myDifficultyLevel)
        {
            case 0:
                FruitsEasyPeasy();
                break;

            case 1:
                FruitsEasy();
                break;

            case 2:
                FruitsLessEasy();
                break;

            default:
                FruitsEasyPeasy();
                break;
        }

    }


    IEnumerator LoopDropFruits(float timeInterval)  //Keep throwing stuff.
    {
        while (true)
        {
            DropFruits();
            // A scaled wait stands still while the pause sets Time.timeScale to 0.
            yield return new WaitForSeconds(timeInterval);
        }

    }

    IEnumerator WaitForMe(float timeInterval)  //Return from call by chair, Mr Show.
    {
        while (true)
        {
            yield return new WaitForSeconds(timeInterval); //return after the interval, and walk on
            // LoopDropFruits never ends, so this outer loop never gets past its first pass.
            yield return StartCoroutine(myFruitCoroutine);
        }

    }

    void FruitsEasyPeasy()  //Choose random (adjusting probability for function to be the good fruit) and set to drop via loop.
    {
        Vector3 spawnPoint;
        int myfruitChoosen = 0;
        // Range with ints excludes 100, giving 0 to 99. Here 51 out of 100 throws are the good
        // fruit and each other fruit gets 6, the last one 7.
        int myRandomThrow = Random.Range(0, 100);

        // The good fruit's share drops with difficulty: 51 for Easy Peasy, 41 for Easy, 31 for
        // Less Easy.
        if (0 <= myRandomThrow && myRandomThrow <= 50)
        {
            myfruitChoosen = myGoodFruitType;
        }
        if (51 <= myRandomThrow && myRandomThrow <= 56)
        {
            myfruitChoosen = hereFruitID[0];
        }
        if (57 <= myRandomThrow && myRandomThrow <= 62)
        {
            myfruitChoosen = hereFruitID[1];
        }
        if (63 <= myRandomThrow && myRandomThrow <= 68)
        {
            myfruitChoosen = hereFruitID[2];
        }
        if (69 <= myRandomThrow && myRandomThrow <= 74)
        {
            myfruitChoosen = hereFruitID[3];
        }
        if (75 <= myRandomThrow && myRandomThrow <= 80)
        {
            myfruitChoosen = hereFruitID[4];
        }
        if (81 <= myRandomThrow && myRandomThrow <= 86)
        {
            myfruitChoosen = hereFruitID[5];
        }
        if (87 <= myRandomThrow && myRandomThrow <= 92)
        {
            myfruitChoosen = hereFruitID[6];
        }
        if (93 <= myRandomThrow && myRandomThrow <= 99)
        {
            myfruitChoosen = hereFruitID[7];
        }

        // myFruits must have an entry for every id 0 to 8, in id order.
        GameObject spawnedFruit = myFruits[myfruitChoosen];

        myFruitSpawnPoint = thisTransform.position.x + Random.Range(-mySizeX, mySizeX);
        spawnPoint = new Vector3(myFruitSpawnPoint, thisTransform.position.y - mySizeY, thisTransform.position.z);

        GameObject thrownFruit = Instantiate(spawnedFruit, spawnPoint, Quaternion.identity);
        // Only the tag separates a good fruit from a plain one for the catcher and the floor.
        if(myfruitChoosen == myGoodFruitType)  //If the fruit we dropped is the one we're looking for, CatcherUpper can acquire it.
        {
            thrownFruit.tag = "GoodFruit";
        }
    }

    void FruitsEasy()  //Choose random (adjusting probability for function to be the good fruit) and set to drop via loop.
    {

        Vector3 spawnPoint;
        int myfruitChoosen = 0;
        int myRandomThrow = Random.Range(0, 100);

        // 41 good out of 100; the first other fruit gets 8, the middle six get 7, the last gets 9.
        if (0 <= myRandomThrow && myRandomThrow <= 40)
        {
            myfruitChoosen = myGoodFruitType;
        }
        if (41 <= myRandomThrow && myRandomThrow <= 48)
        {
            myfruitChoosen = hereFruitID[0];
        }
        if (49 <= myRandomThrow && myRandomThrow <= 55)
        {
            myfruitChoosen = hereFruitID[1];
        }
        if (56 <= myRandomThrow && myRandomThrow <= 62)
        {
            myfruitChoosen = hereFruitID[2];
        }
        if (63 <= myRandomThrow && myRandomThrow <= 69)
        {
            myfruitChoosen = hereFruitID[3];
        }
        if (70 <= myRandomThrow && myRandomThrow <= 76)
        {
            myfruitChoosen = hereFruitID[4];
        }
        if (77 <= myRandomThrow && myRandomThrow <= 83)
        {
            myfruitChoosen = hereFruitID[5];
        }
        if (84 <= myRandomThrow && myRandomThrow <= 90)
        {
            myfruitChoosen = hereFruitID[6];
        }
        if (91 <= myRandomThrow && myRandomThrow <= 99)
        {
            myfruitChoosen = hereFruitID[7];
        }

        GameObject spawnedFruit = myFruits[myfruitChoosen];

        myFruitSpawnPoint = thisTransform.position.x + Random.Range(-mySizeX, mySizeX);  //Drop a fruit somwhere between left and rightmost points of activator bar.
        spawnPoint = new Vector3(myFruitSpawnPoint, thisTransform.position.y - mySizeY, thisTransform.position.z);

        GameObject thrownFruit = Instantiate(spawnedFruit, spawnPoint, Quaternion.identity);
        if (myfruitChoosen == myGoodFruitType)  //If the fruit we dropped is the one we're looking for, CatcherUpper can acquire it.
        {
            thrownFruit.tag = "GoodFruit";
        }

    }

    void FruitsLessEasy()
    {

        Vector3 spawnPoint;
        int myfruitChoosen = 0;
        int myRandomThrow = Random.Range(0, 100);

        // 31 good out of 100; the second other fruit gets only 6 and the last gets 15.
        if (0 <= myRandomThrow && myRandomThrow <= 30)
        {
            myfruitChoosen = myGoodFruitType;
        }
        if (31 <= myRandomThrow && myRandomThrow <= 38)
        {
            myfruitChoosen = hereFruitID[0];
        }
        if (39 <= myRandomThrow && myRandomThrow <= 44)
        {
            myfruitChoosen = hereFruitID[1];
        }
        if (45 <= myRandomThrow && myRandomThrow <= 52)
        {
            myfruitChoosen = hereFruitID[2];
        }
        if (53 <= myRandomThrow && myRandomThrow <= 60)
        {
            myfruitChoosen = hereFruitID[3];
        }
        if (61 <= myRandomThrow && myRandomThrow <= 68)
        {
            myfruitChoosen = hereFruitID[4];
        }
        if (69 <= myRandomThrow && myRandomThrow <= 76)
        {
            myfruitChoosen = hereFruitID[5];
        }
        if (77 <= myRandomThrow && myRandomThrow <= 84)
        {
            myfruitChoosen = hereFruitID[6];
        }
        if (85 <= myRandomThrow && myRandomThrow <= 99)
        {
            myfruitChoosen = hereFruitID[7];
        }

        GameObject spawnedFruit = myFruits[myfruitChoosen];

        myFruitSpawnPoint = thisTransform.position.x + Random.Range(-mySizeX, mySizeX);
        spawnPoint = new Vector3(myFruitSpawnPoint, thisTransform.position.y - mySizeY, thisTransform.position.z);

        GameObject thrownFruit = Instantiate(spawnedFruit, spawnPoint, Quaternion.identity);
        if (myfruitChoosen == myGoodFruitType)
        {
            thrownFruit.tag = "GoodFruit";
        }


    }


    void SetDifficulty(int difLevel)
    {

        switch(difLevel)
        {
            case 0:
                // Seconds between drops: 2 for level 0, 1.5 for 1, 1 for 2.
                myFruitInterval = 2.0f;
                break;

            case 1:
                myFruitInterval = 1.5f;
                break;

            case 2:
                myFruitInterval = 1.0f;
                break;

            default:
                myFruitInterval = 2.0f;
                break;
        }

    }

    List<int> RemainingFruits()  //Just too lazy to redesign the whole stack, but here, removing the function I'm looking for just happens to irritatingly be in the middle...
    {
        List<int> myRemainingFruits;

        // If the good type is not in 0 to 8, nothing is removed and nine ids remain, though only
        // the first eight are ever picked.
        int myFruitIndex = myFruitID.IndexOf(myGoodFruitType);
        // This is the same list object, not a copy, so myFruitID loses the good fruit as well.
        myRemainingFruits = myFruitID;  //Take original list...
        if (myFruitIndex >= 0)
        {
            myRemainingFruits.RemoveAt(myFruitIndex);  //And subtract the one that is the good fruit, so we have a list of 8 fruits left, that are not.
        }

        return myRemainingFruits;

    }

}
