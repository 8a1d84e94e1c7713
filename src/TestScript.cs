/*
 * Declares four Inspector-assignable UnityEvents under a header; the class itself never invokes
 * any of them.
 */
using UnityEngine;
using UnityEngine.Events;

public class TestScript : MonoBehaviour {

    [Header("This is a test Eventing")]
    public UnityEvent OnReachRightSide;
    public UnityEvent OnReachLeftSide;

    public UnityEvent OnReadyToDropFruits;
    public UnityEvent OnReadyToReleaseGameName;
}
