using UnityEngine;

public class LightHouseRotation : MonoBehaviour {
	public Transform myTransform;

	// Use this for initialization
	void Start () {
		// Replaces any Inspector-assigned value with this object's transform.
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Scaled by deltaTime for 50 degrees per second at any frame rate.
		myTransform.Rotate (Vector3.up * Time.deltaTime * 50);
	}
}
