/*
 * Moves a letter sprite side to side across the screen with a bouncing height, in three passes.
 * Start reads the spawn positions from the ObjectSpawners object. Each frame, RunAroundScreen uses
 * countRounds to decide when to jump the letter to a right or left spawn point at a set scale,
 * turns it at ±12.5, and steps it by its speed. After the third pass it destroys itself and raises
 * the static onLetterIsDead event.
 */
using System.Collections.Generic;
using UnityEngine;

public class LetterMovement : MonoBehaviour
{
    public delegate void LetterIsDead();
    public static event LetterIsDead onLetterIsDead;


    public Transform myTransform;
    public SpriteRenderer mySpriteRenderer;

    public GameObject thisSpawnPoints;
    public List<Vector3> thisLeftSpawnVectors;
    public List<Vector3> thisRightSpawnVectors;

    float _myNextRotationTime;
    float _myStartYlevel;
    float _mySpeed;

    float myScaleMedium;
    float myScaleSmall;

    int countRounds;


    bool _leftToRight = true;


    void Start()
    {

        myTransform = transform;
        mySpriteRenderer = myTransform.GetComponent<SpriteRenderer>();

        // Used as the bounce height, not as a time.
        _myNextRotationTime = Random.Range(0.3f, 0.8f);
        _myStartYlevel = myTransform.position.y;
        // In units per second, applied with Time.deltaTime.
        _mySpeed = Random.Range(6f, 7f);

        countRounds = 0;

        

        thisSpawnPoints = GameObject.Find("ObjectSpawners");
        GetSpawnLocations();

        myScaleMedium = 0.8f;
        myScaleSmall = 0.6f;
    }


    void Update()
    {
        RunAroundScreen();
    }


    void RunAroundScreen()
    { 
        float x, y;

        x = myTransform.position.x;
        // Height is the start level plus the amplitude times |sin(4x)|, so the letter bounces
        // above that level. With an amplitude of 0.5 and x near 0.39, where 4x is π/2, y is 0.5
        // above the level; at x = 0 it sits on the level.
        y = _myStartYlevel + (_myNextRotationTime * Mathf.Abs(Mathf.Sin(4 * x)));

        // countRounds steps through 0, 1, 2: a jump to the right, a jump to the left, then
        // removal.
        switch (countRounds)
        {
            case 0:
                if (x > 12f)
                {
                    // The jump to the right-side point happens at x>12, before the reverse at
                    // 12.5; the letter turns once past 12.5, at once from a spawn point beyond it.
                    ChangeMyLocation(thisRightSpawnVectors[1], myScaleSmall);

                    // After a jump, the bounce is measured from the new spawn point's height.
                    _myStartYlevel = myTransform.position.y;
                    countRounds++;
                }
                break;

            case 1:
                if (x < -12f)
                {
                    // The second jump uses the medium scale, 0.8, which is larger than the first
                    // jump's 0.6.
                    ChangeMyLocation(thisLeftSpawnVectors[1], myScaleMedium);

                    _myStartYlevel = myTransform.position.y;
                    countRounds++;
                }
                break;

            case 2:
                if (x > 12f)
                {
                    // Destroy takes effect at the end of the frame, so the event is still raised
                    // and the rest of this method still runs this frame.
                    Destroy(gameObject);
                    OnLetterIsDead();
                }
                break;

            default:
                break;
        }

        // A jump above moved the letter, so the turn and the step start from where it landed.
        x = myTransform.position.x;

        if (x > 12.5f)
        {
            _leftToRight = false;
            // flipX makes the sprite face left while it moves left.
            mySpriteRenderer.flipX = true;
        }

        if (x < -12.5f)
        {
            _leftToRight = true;
            mySpriteRenderer.flipX = false;
        }

        if (_leftToRight)
        {
            myTransform.position = new Vector3(x + (_mySpeed * Time.deltaTime), y, 0f);
        }

        if (!_leftToRight)
        {
            myTransform.position = new Vector3(x - (_mySpeed * Time.deltaTime), y, 0f);
        }
    }

    /// <summary>
    /// Both holders need at least two children, because RunAroundScreen reads index 1 from each
    /// list.
    /// </summary>
    void GetSpawnLocations()
    {
        Transform leftObjectSpawner, rightObjectSpawner;
        leftObjectSpawner = thisSpawnPoints.transform.GetChild(0).transform;
        rightObjectSpawner = thisSpawnPoints.transform.GetChild(1).transform;

        foreach (Transform t in leftObjectSpawner)
        {
            thisLeftSpawnVectors.Add(t.position);
        }

        foreach (Transform t in rightObjectSpawner)
        {
            thisRightSpawnVectors.Add(t.position);
        }

    }

    void ChangeMyLocation(Vector3 hvector, float hscale)
    {
        myTransform.position = hvector;
        myTransform.localScale = new Vector3(hscale, hscale, 1f);
    }

    public void OnLetterIsDead()
    {
        onLetterIsDead();
    }


}
