/*
 * Each frame, turns the sun's rays slowly and swings the moon's face back and forth. Child 0 is
 * the sun, with its rays on its child 1; child 1 is the moon, with its face on its child 0.
 */
using UnityEngine;

public class PlayAstroManager : MonoBehaviour
{
    public Transform myTransform;
    Transform mySolTransform;
    Transform myLunaTransform;
    Transform mySolRays;
    Transform myLunaFace;

    public bool moonLeftOrRight;

    // Start is called before the first frame update
    void Start()
    {
        myTransform = this.transform;
        mySolTransform = myTransform.GetChild(0).transform;
        myLunaTransform = myTransform.GetChild(1).transform;
        mySolRays = mySolTransform.GetChild(1).transform;
        myLunaFace = myLunaTransform.GetChild(0).transform;

        
        
    }

    // Update is called once per frame
    void Update()
    {
        
        RotateSunRays();
        RotateMoon();
    }

    void RotateSunRays()
    {
        // Two degrees per second about z.
        mySolRays.Rotate(Vector3.forward * 2 * Time.deltaTime);
    }

    void RotateMoon()
    {
        // rotation.z is the quaternion's z component, sin(angle/2), not degrees. Here 0.1 is about
        // 11.5 degrees and -0.2 about -23 degrees of world tilt.
        if (myLunaFace.rotation.z > 0.1f)
        {
            moonLeftOrRight = true;
        }
        if (myLunaFace.rotation.z < -0.2f)
        {
            moonLeftOrRight = false;
        }

        // Turns 1.5 degrees per second toward the other bound.
        if (!moonLeftOrRight)
        {
            myLunaFace.Rotate(Vector3.forward * 1.5f * Time.deltaTime);
        }
        if (moonLeftOrRight)
        {
            myLunaFace.Rotate(Vector3.forward * -1.5f * Time.deltaTime);
        }

    }
}
