/*
 * Loads the credits scene unless it is active, and goes back to the menu on a released Return key
 * or once CreditsManager raises its static flag.
 */
using UnityEngine;
using Assets.Code.Interfaces;
using UnityEngine.SceneManagement;

namespace Assets.Code.States {
    public class State6_Credits : IStateBase {
        private StateManager stManager;

        public State6_Credits(StateManager managerRef) {
            stManager = managerRef;
            if (SceneManager.GetActiveScene().name != "SCN6-Credits") {
                SceneManager.LoadScene("SCN6-Credits");
            }
        }

        public void StateUpdate() {
            if (Input.GetKeyUp(KeyCode.Return) || CreditsManager.returnToMainMenuC) {
                stManager.SwitchState(new State2_Menu(stManager));
                // Clearing the flag stops the next visit to the credits from leaving at once.
                CreditsManager.returnToMainMenuC = false;
            }
        }

        public void PauseQuit() { }
        public void ContinueGame() { }
    }
}
