using UnityEngine;

/// <summary>
/// Spins the wheel, child 1, while either arrow is held.
/// </summary>
public class PlayCartMovement : MonoBehaviour
{

    public Transform myTransform;
    public Transform myWheel;
    public Transform myBox;
    // Start is called before the first frame update
    void Start()
    {
        myTransform = this.transform;
        myWheel = myTransform.GetChild(1).transform;
        myBox = myTransform.GetChild(0).transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow))
        {
            WheelMovement();
        }
    }

    void WheelMovement()
    {
        // -700 degrees per second turns the wheel clockwise, even when moving left.
        myWheel.Rotate(Vector3.forward * -700f * Time.deltaTime, Space.Self);
    }

    void BoxMovement()
    {
        
    }
}
