/*
 * Spins the wheel about its z axis at 700 degrees per second in the negative direction while an
 * arrow key is held, and keeps its AudioSource playing only then.
 */
using UnityEngine;

public class WheelMovement : MonoBehaviour {

    public Transform myTransform;
    public float myRotationSpeed;

    public AudioSource myAudioSource;
    public bool makeNoise;
    void Start () {
        myTransform = transform;
        myRotationSpeed = -700f;

        myAudioSource = myTransform.GetComponent<AudioSource>();
        makeNoise = true;
    }
	
	void Update () {
        MoveWheel();

        //make noise
        if (makeNoise && !myAudioSource.isPlaying) {
            myAudioSource.Play();
        }
        if (!makeNoise && myAudioSource.isPlaying) {
            myAudioSource.Stop();
        }
    }

    private void MoveWheel() {
        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow)) {
            makeNoise = true; myTransform.Rotate(Vector3.forward * myRotationSpeed * Time.deltaTime);
        } else {
            makeNoise = false;
        }
    }
}
