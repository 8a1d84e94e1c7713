/*
 * Builds a score board showing a sum: the level's fruit count, the fruits grabbed so far, and
 * their total, each as a number and as a row of fruit icons. Start finds the level manager, the
 * player's cart and the UI children, then picks the icon prefab matching the spawner's good fruit
 * type. LevelReset then fills the level and total rows. PlaceFruitInPlace is called from outside
 * for each new grab; it updates the numbers and adds one icon to the grabbed row and one to the
 * total row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayScoreManager : MonoBehaviour
{
    public List<GameObject> panelFruits;
    public GameObject myLevelFruitNumber;
    public GameObject myGrabbedFruitNumber;
    public GameObject myTotalFruitAdd;
    public GameObject myAllNumbers;
    public GameObject theCart;
    public GameObject thePlayer;
    public GrabFruits grabFruits;
    
    public int theLevelFruitNumber;
    public int theGrabbedFruitNumber;
    public int theTotalFruitAdd;
    public Transform myTransform;
    public int actualLevel;
    public PlayLevelManager playLevelManager;
    public GameObject levelManager;
    public int fruitCount;
    public GameObject rndFruit;
    public bool jiaFruit;
    

    // Start is called before the first frame update
    void Start()
    {
        levelManager = GameObject.Find("LevelManager");
        playLevelManager = levelManager.GetComponent<PlayLevelManager>();
        actualLevel = playLevelManager.levelID;
        
        thePlayer = GameObject.FindGameObjectWithTag("Player");
        theCart = thePlayer.transform.GetChild(3).gameObject;
        grabFruits = theCart.GetComponent<GrabFruits>();
        
        myTransform = transform;
        // Child 2 holds three rows of icon slots (level, grabbed, total), and child 3 holds the
        // three number Texts in the same order.
        myLevelFruitNumber = myTransform.GetChild(2).transform.GetChild(0).gameObject;
        myGrabbedFruitNumber = myTransform.GetChild(2).transform.GetChild(1).gameObject;
        myTotalFruitAdd = myTransform.GetChild(2).transform.GetChild(2).gameObject;
        myAllNumbers = myTransform.GetChild(3).gameObject;

        // This must run before LevelReset, because PopulateFruits copies rndFruit into the slots.
        rndFruit = PickFruit();
        
        LevelReset(actualLevel);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void LevelReset(int lid)
    {
        theLevelFruitNumber = lid;
        theGrabbedFruitNumber = 0;

        var myLevelF = myAllNumbers.transform.GetChild(0).transform.GetComponent<Text>();
        var myGrabbedF = myAllNumbers.transform.GetChild(1).transform.GetComponent<Text>();
        var myTotalF = myAllNumbers.transform.GetChild(2).transform.GetComponent<Text>();

        // With nothing grabbed yet the total equals the level number, so level 3 shows 3, 0 and 3.
        theTotalFruitAdd = theLevelFruitNumber + theGrabbedFruitNumber;
        
        myLevelF.text = theLevelFruitNumber.ToString();
        myGrabbedF.text = theGrabbedFruitNumber.ToString();
        myTotalF.text = theTotalFruitAdd.ToString();
        
        // Passes actualLevel, which equals lid when called from Start.
        PopulateFruits(actualLevel,rndFruit);
    }

    void PopulateFruits(int lid, GameObject fruit)
    {
        var myFPH1 = myLevelFruitNumber.transform;
        var myFPH2 = myTotalFruitAdd.transform;

        // Fills slots 0 to lid - 1 in both the level row and the total row, so each row needs at
        // least lid children.
        for (int i = 0; i < lid; i++)
        {
            Vector3 myFruitStartPosition1 = myFPH1.GetChild(i).transform.position;
            Vector3 myFruitStartPosition2 = myFPH2.GetChild(i).transform.position;
            
            GameObject myFruitFW1 = Instantiate(fruit, myFruitStartPosition1, Quaternion.identity);
            myFruitFW1.transform.SetParent(myFPH1.GetChild(i).transform);
            GameObject myFruitFW2 = Instantiate(fruit, myFruitStartPosition2, Quaternion.identity);
            myFruitFW2.transform.SetParent(myFPH2.GetChild(i).transform);
        }
    }

    GameObject PickFruit()
    {
        int myFruitsGood;

        GameObject throwerPointer = GameObject.FindGameObjectWithTag("PlayFruitThrower");
        PlayFruitSpawner spawnerPointer = throwerPointer.GetComponent<PlayFruitSpawner>();

        myFruitsGood = spawnerPointer.myGoodFruitType;
        
        // panelFruits must be ordered like the spawner's fruit types so this index picks the
        // matching icon.
        GameObject myFruitF = panelFruits[myFruitsGood];
        
        return myFruitF;
    }

    /// <summary>
    /// loc is the running grab count and starts at 1; a value below 1 would give a negative child
    /// index.
    /// </summary>
    public void PlaceFruitInPlace(int loc)
    {
        theGrabbedFruitNumber = loc;
        theTotalFruitAdd = theGrabbedFruitNumber + theLevelFruitNumber;

        var myGrabbedF = myAllNumbers.transform.GetChild(1).transform.GetComponent<Text>();
        var myTotalF = myAllNumbers.transform.GetChild(2).transform.GetComponent<Text>();

        myGrabbedF.text = theGrabbedFruitNumber.ToString();
        myTotalF.text = theTotalFruitAdd.ToString();
        
        var myFruit = rndFruit;
        
        var myFGP1 = myGrabbedFruitNumber.transform;
        var myFGP2 = myTotalFruitAdd.transform;

        Vector3 myFruitStartPosition1 = myFGP1.GetChild(loc - 1).transform.position;
        var myFruitParent1 = myFGP1.GetChild(loc - 1).transform;
        GameObject myFruitFW1 = Instantiate(myFruit, myFruitStartPosition1, Quaternion.identity);
        myFruitFW1.transform.SetParent(myFruitParent1);
            
        // Grabbed icons continue the total row after the level's icons. At level 3 with loc 2, the
        // icon goes to total slot 4 and the total text reads 5.
        Vector3 myFruitStartPosition2 = myFGP2.GetChild(theLevelFruitNumber + loc - 1).transform.position;
        var myFruitParent2 = myFGP2.GetChild(theLevelFruitNumber + loc - 1).transform;
        GameObject myFruitFW2 = Instantiate(myFruit, myFruitStartPosition2, Quaternion.identity);
        myFruitFW2.transform.SetParent(myFruitParent2);
    }
    
}
