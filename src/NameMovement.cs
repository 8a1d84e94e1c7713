/*
 * Brings the title name in toward its resting spot at (0, 0.8, 0) each frame, then raises
 * onReachNameLocation. Its handlers, added in OnEnable and removed in OnDisable, show the continue
 * message, set GameData.readyToStart and stop the fruit-rain audio. Start wires the Continue
 * button, which only sets GameData.clickContinueToLang. After arrival the snap branch runs every
 * frame, so the event fires every frame from then on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class NameMovement : MonoBehaviour
{

    public Transform thisTransform;
    public Transform canvasTransform;
    public GameObject thisMessage;

    public delegate void ReachNameLocation();
    public event ReachNameLocation onReachNameLocation;

    public Button thisButton;
    public Transform fruitSpawnTransform;
    public AudioSource fruitRainSource;

    // Start is called before the first frame update
    void Start()
    {
        thisTransform = this.transform;
        // Needs a scene object named FruitThrower that has an AudioSource.
        fruitSpawnTransform = GameObject.Find("FruitThrower").transform;
        fruitRainSource = fruitSpawnTransform.GetComponent<AudioSource>();
        canvasTransform = thisTransform.GetChild(0).transform;
        thisButton = canvasTransform.GetChild(1).GetComponent<Button>();
        thisMessage = thisTransform.GetChild(0).gameObject;

        thisButton.onClick.AddListener(ClickContinue);
    }

    // Update is called once per frame
    void Update()
    {

       

        MoveName();
        
    }

    private void OnEnable()
    {
        onReachNameLocation += ShowContinue;
        onReachNameLocation += StopRainSound;
    }

    private void OnDisable()
    {
        onReachNameLocation -= ShowContinue;
        onReachNameLocation -= StopRainSound;
    }

    void MoveName()
    {
        
        Vector3 nameLocation = thisTransform.position;
        // Moves only while y is above 0.8 and z is above 0; as soon as either fails, it snaps to
        // the rest spot.
        if (nameLocation.y > 0.8f && nameLocation.z > 0)
        {
            
            // The drop for this frame is |sin(z)/z|. For example, z=2 gives about 0.45, and it
            // approaches 1 as z nears 0.
            float yValue = Mathf.Abs((1 / nameLocation.z) * Mathf.Sin(nameLocation.z));
            Vector3 beingMoved = new Vector3(0, yValue, 0);
            // Backs away from forward at 1 unit per second of game time and also subtracts the
            // drop.
            thisTransform.position = thisTransform.position - thisTransform.forward * Time.deltaTime - beingMoved;
        }
        else
        {
            thisTransform.position = new Vector3(0, 0.8f, 0);
            OnReachNameLocation();
        }
    }

    public void OnReachNameLocation()
    {
        // The event is null with no handlers; OnEnable runs before Update, so both handlers are
        // attached by the time this is reached.
        onReachNameLocation();
    }


    void ShowContinue()
    {

        string myMessage = "press SPACE or click Continue - 按空格键";

        thisMessage.SetActive(true);
        Transform messageTextTransform = thisMessage.transform.GetChild(0);
        Text messageText = messageTextTransform.GetComponent<Text>();
        messageText.text = myMessage;
        GameData.readyToStart = true;
    }

    void ClickContinue()
    {
        GameData.clickContinueToLang = true;
    }

    void StopRainSound()
    {
        fruitRainSource.Stop();
    }
}
