/*
 * Loads the how-to scene unless it is active, and goes back to the menu on a released Return key
 * or when HowToPlayManager raises its static flag.
 */
using Assets.Code.Interfaces;
using Assets.Code.States;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Code.States {
    public class State4_Howto : IStateBase {
        private StateManager stManager;

        public State4_Howto(StateManager managerRef) {
            stManager = managerRef;

            if (SceneManager.GetActiveScene().name != "SCN4-Howto") {
                SceneManager.LoadScene("SCN4-Howto");
            }
        }

        public void StateUpdate() {
            if (Input.GetKeyUp(KeyCode.Return) || HowToPlayManager.returnToMainMenu) {
                stManager.SwitchState(new State2_Menu(stManager));
                // Clearing the flag stops the next visit to this screen from leaving at once.
                HowToPlayManager.returnToMainMenu = false;
            }
        }
        public void PauseQuit() { }
        public void ContinueGame() { }
    }
}
