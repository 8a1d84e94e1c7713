using Assets.Code.Interfaces;
using UnityEngine;
using Assets.Code.States;

public class StateManager : MonoBehaviour {
    private IStateBase activeState;
    public static IStateBase menuState; //this is to pass the state information onto the states that talk to the menu(s)

    private static StateManager instanceReference;

    /// <summary>
    /// Only the first instance survives scene loads; copies that come with reloaded scenes are
    /// destroyed so one state machine runs.
    /// </summary>
    void Awake() {
        //during levels, destroying other instances of this class
        if (instanceReference == null) {
            instanceReference = this;
            DontDestroyOnLoad(gameObject);
        } else {
            DestroyImmediate(gameObject);
        }
    }

    void Start() {
        activeState = new State0_Begin(this);

    }

    void Update() {
        if (activeState != null) {
            // Publishes the current state for menu code before it updates, since StateUpdate may
            // replace it.
            menuState = activeState;
            activeState.StateUpdate();
        }
    }

    public void SwitchState(IStateBase newState) {
        activeState = newState;
        // Resets the menu selection to 9, a value none of the menu checks match, so the choice is
        // not acted on again.
        MainMenuManager.thisSelectedMenu = 9;
    }
}
