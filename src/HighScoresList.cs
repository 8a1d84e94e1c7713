/*
 * Builds and shows a five-slot high score table kept in PlayerPrefs. Start reads the table, or
 * builds a default one when a stored name is missing. If GameData holds a player name, it merges
 * that player's score into the table, writes the table back and resets the game score. Finally it
 * writes each name into the UI and turns on one glass per row, chosen by score. Every loop runs
 * from 0 to keyIndexMax on the shared keyIndex field, so the list and arrays need at least
 * keyIndexMax + 1 entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HighScoresList : MonoBehaviour {

    public Transform myTransform;

    public int theScore;
    public string theName;

    /// <summary>
    /// Loop counter shared by every loop in the class. A method called inside one of those loops
    /// must not loop on keyIndex itself, or the outer loop loses its place.
    /// </summary>
    public int keyIndex;

    public List<HighScore> highScores; 
    /// <summary>
    /// Filled only by SetDefaultHighScoresList. Loaded or merged scores never reach it.
    /// </summary>
    public int[] theScores;
    /// <summary>
    /// Last slot index, inclusive. Loops run over 0..4, which is five slots and matches the size-5
    /// arrays.
    /// </summary>
    public int keyIndexMax = 4;
    /// <summary>
    /// A slot's keys are this prefix plus the slot index, for example HSN2 and HSS2 for slot 2.
    /// </summary>
    private string HS_NAME_KEY = "HSN";
    private string HS_SCORE_KEY = "HSS";

    GameData gameData;


    public struct HighScore
    {
        public int hsScore;
        public string hsName;
    }

    void Start () {

        gameData = GameObject.Find("GameManager").GetComponent<GameData>();


        myTransform = transform;

        highScores = new List<HighScore>();
        theScores = new int[5];

        // Fills highScores first, because OrderHighScores and SetUpNames index into it.
        CheckHighScores();


        if ( CheckForSavedScore() )
        {
            // The merge runs before SaveHighScores so the stored table includes the new score, and
            // before SetUpNames so the display shows it.
            OrderHighScores(highScores);
            SaveHighScores(highScores);
            gameData.ResetScore();
        }
        

        SetUpNames();

	}

    void Update () {
		
	}

    /// <summary>
    /// Walks the slots in order. At the first slot with no stored name, it appends the five
    /// defaults, sets GameData.minScore and stops. Each slot that does have a name calls
    /// LoadHighScores, which appends all five stored slots.
    /// </summary>
    void CheckHighScores ()
    {

        for(keyIndex = 0; keyIndex <= keyIndexMax; keyIndex++) {

            string tHS_NAME_KEY = HS_NAME_KEY + keyIndex.ToString();

            if ( !PlayerPrefs.HasKey ( tHS_NAME_KEY ) )
            {
                SetDefaultHighScoresList();
                // GameData.minScore is set only here, on the default path, and only from
                // theScores.
                GameData.minScore = GetMinScore(theScores);
                break;
            } else {
                LoadHighScores();
            }
        }     
    }


    void SetDefaultHighScoresList ()
    {
        HighScore  tHighScore;
        int[] defaultScores;
        string[] defaultNames;

        // Scores rise with the index, from 5 to 25, so the default table is in the ascending order
        // that OrderHighScores walks through.
        defaultScores = new int[] {5, 10, 15, 20, 25 };
        defaultNames = new string[] { "Mickey", "Minnie", "Donald", "Pluto", "Snoopy" };


        for(keyIndex = 0; keyIndex <= keyIndexMax; keyIndex++){

            tHighScore.hsScore = defaultScores[keyIndex];
            tHighScore.hsName = defaultNames[keyIndex];

            highScores.Add(tHighScore);

            theScores[keyIndex] = tHighScore.hsScore;

        }
            
    }


    /// <summary>
    /// Maps a score band to a glass child index, and the indexes do not follow band order: 0–5
    /// gives 1, 6–15 gives 5, 16–25 gives 3, 26–40 gives 0, 41–55 gives 2, and above 55 gives 4.
    /// For example, 12 falls in 6–15 and returns 5. A negative score matches no band and reaches
    /// the final return of 4.
    /// </summary>
    int AssignFruitGlass ( int score )
    {
        if ( 0 <= score && score <= 5 ) {
            return 1;
        }

        if ( 6 <= score && score <= 15 ) {
            return 5;
        }

        if ( 16 <= score && score <= 25 ) {
            return 3;
        }

        if ( 26 <= score && score <= 40 ) {
            return 0;
        }

        if ( 41 <= score && score <= 55 ) {
            return 2;
        }

        if ( score > 55 ) {
            return 4;
        }

        return 4;
    }

    void SetUpNames ()
    {
        Transform nameList;
        Transform letterObject;
        Text letterObjectText;
        int assignedFruit;

        nameList = GameObject.Find("NameList").transform;

        for( keyIndex = 0; keyIndex <= keyIndexMax; keyIndex++ )
        {
            // The name text sits four levels down: the row at keyIndex, then child 0 three times.
            // The hierarchy must match this shape or GetChild throws.
            letterObject = nameList.GetChild(keyIndex).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform;
            letterObjectText = letterObject.GetComponent<Text>();

            letterObjectText.text = highScores[keyIndex].hsName;

            assignedFruit = AssignFruitGlass ( highScores[keyIndex].hsScore );

            SetUpGlass(nameList, keyIndex, assignedFruit);
        }
    }

	void SetUpGlass ( Transform trans, int number, int glassIndex ) {

        Transform specificGlass;
        GameObject go;

        specificGlass = trans.GetChild(number).transform.GetChild(0).transform.GetChild(1).transform;
        // glassIndex is a child index from AssignFruitGlass, so each glass holder needs at least
        // six children.
        go = specificGlass.GetChild(glassIndex).gameObject;
        go.SetActive(true);

    }


    /// <summary>
    /// Returns the largest of the first five scores by nesting Mathf.Max. For the defaults 5..25 it
    /// returns 25.
    /// </summary>
    int GetMinScore ( int[] scores ) {
        return Mathf.Max( scores[0], Mathf.Max(scores[1], Mathf.Max(scores[2], Mathf.Max(scores[3], scores[4]) ) ) );
    }


    /// <summary>
    /// Any non-null GameData.thePlayerName counts as a finished game whose score is waiting to be
    /// merged.
    /// </summary>
    bool CheckForSavedScore ()
    {
        if ( GameData.thePlayerName != null )
        {
            return true;
        } else {
            return false;
        }
    }


    /// <summary>
    /// Inserts the player's score into an ascending five-entry list and keeps the length at five.
    /// Entries are copied as they are until the first one greater than the new score; the new entry
    /// goes there, and each later slot takes the entry one index back, so the old last entry drops
    /// off. Trace with 5,10,15,20,25 and a score of 12: the result is 5, 10, 12, 15, 20, and 25 is
    /// gone. A score that is not below any entry leaves the list unchanged.
    /// </summary>
    void OrderHighScores ( List<HighScore> highs )
    {
        string nextPlayerName;
        int nextScore;
        int thisScore;
        bool getNext;

        HighScore nextHighScore;
        List<HighScore> tempHighScores;

        getNext = false;

        tempHighScores = new List<HighScore>();

        nextPlayerName = GameData.thePlayerName;
        nextScore = GameData.thePlayerScore;


        nextHighScore.hsName = nextPlayerName;
        nextHighScore.hsScore = nextScore;


        HighScore tempHighScore;

        for(keyIndex = 0; keyIndex <= keyIndexMax; keyIndex++)
        {
            tempHighScore = highs[keyIndex];
            thisScore = tempHighScore.hsScore;

            if ( getNext == false )
            {
                if ( nextScore < thisScore )
                {
                    tempHighScores.Add(nextHighScore);
                    getNext = true;
                } else {
                    tempHighScores.Add(tempHighScore);
                }
            } else {
                tempHighScores.Add(highs[keyIndex - 1]);
            }

            Debug.Log ( "High Score Name is : -> " + tempHighScores[keyIndex].hsName + " - Score : -> " + tempHighScores[keyIndex].hsScore.ToString());

        }

        // Replaces the field with the new list. The highs argument itself is left unchanged.
        highScores = tempHighScores;

    }


    /// <summary>
    /// Appends the five stored slots to highScores without clearing it first.
    /// </summary>
    void LoadHighScores ()
    {
        for(keyIndex = 0; keyIndex <= keyIndexMax; keyIndex++)
        {
            string tHS_NAME_KEY, tHS_SCORE_KEY;
            HighScore tempHighScore;

            tHS_NAME_KEY = HS_NAME_KEY + keyIndex.ToString();
            tHS_SCORE_KEY = HS_SCORE_KEY + keyIndex.ToString();

            tempHighScore.hsName = PlayerPrefs.GetString(tHS_NAME_KEY);
            tempHighScore.hsScore = PlayerPrefs.GetInt(tHS_SCORE_KEY);

            highScores.Add(tempHighScore);
        }
    }


    /// <summary>
    /// Writes each slot to its pair of keys, overwriting the old values. It reads highs[0..4], so
    /// the list needs at least five entries.
    /// </summary>
    void SaveHighScores ( List<HighScore> highs )
    {
        
        for(keyIndex = 0; keyIndex <= keyIndexMax; keyIndex++)
        {
            string tHS_NAME_KEY, tHS_SCORE_KEY;

            HighScore tHighScore = highs[keyIndex];

            tHS_NAME_KEY = HS_NAME_KEY + keyIndex.ToString();
            tHS_SCORE_KEY = HS_SCORE_KEY + keyIndex.ToString();


            PlayerPrefs.SetString( tHS_NAME_KEY, tHighScore.hsName );
            PlayerPrefs.SetInt( tHS_SCORE_KEY, tHighScore.hsScore );

        }
         
    }

    /// <summary>
    /// Copies the first five scores into a new array and leaves the list unchanged.
    /// </summary>
    int [] ListOfScores ( List<HighScore> highs ) 
    {
        int[] tScores = new int[5];

        for(keyIndex = 0; keyIndex <= keyIndexMax; keyIndex++)
        {
            HighScore tHighScore;

            tHighScore = highs[keyIndex];

            tScores[keyIndex] = tHighScore.hsScore;
        }

        return tScores;
    }



}
