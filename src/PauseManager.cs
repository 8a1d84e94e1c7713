/*
 * Escape pauses the game only when released. On pause the cursor is shown, the main camera and its
 * AudioListener are switched off, and the panel on child 0 is shown; Continue reverses each step.
 * escPressed blocks further Escape pauses until ContinueGame clears it. Awake reads mainCamera, so
 * it must be assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Escape pauses the game by setting timeScale to 0. The pause panel's buttons resume the game or
/// set doQuit and quit through the running state.
/// </summary>
public class PauseManager : MonoBehaviour
{
    public static bool isPaused;
    public bool escPressed;
    public bool doQuit;

    public StateManager gameManager;

    public GameObject myObjects;
    public Camera mainCamera;
    public AudioListener mcAudioListener;

    public Transform myTransform;

    public Button pauseContinue;
    public Button pauseQuit;

    void Awake()
    {

        // Static so other scripts can check it; reset in Awake each time this object loads.
        isPaused = false;
        myTransform = this.transform;
        myObjects = myTransform.GetChild(0).gameObject;
        gameManager = GameObject.Find("GameManager").GetComponent<StateManager>();
        mcAudioListener = mainCamera.gameObject.GetComponent<AudioListener>();
    }

    void Start()
    {
        doQuit = false;
        pauseContinue.onClick.AddListener(ContinueGame);
        pauseQuit.onClick.AddListener(QuitGameFromPause);
    }

    // Update is called once per frame
    void Update()
    {
        // A second Escape while paused does nothing, because only ContinueGame clears escPressed.
        if (Input.GetKeyUp(KeyCode.Escape) && !escPressed)
        {
            PauseGame();
            escPressed = true;
        }
    
    }

    void ContinueGame()
    {
        Cursor.visible = false;
        myObjects.SetActive(false);
        mainCamera.enabled = true;
        mcAudioListener.enabled = true;
        Time.timeScale = 1;

        isPaused = false;
        escPressed = false;
    }

    void QuitGameFromPause()
    {
        doQuit = true;
        StateManager.menuState.PauseQuit();
    }

    void PauseGame()
    {
        isPaused = true;
        // Zero timeScale halts deltaTime-based movement, but coroutines waiting on
        // WaitForSecondsRealtime keep running.
        Time.timeScale = 0;
        Cursor.visible = true;
        mainCamera.enabled = false;
        mcAudioListener.enabled = false;
        myObjects.SetActive(true);
    }
}
