/*
 * Loads the scores scene unless it is active, and goes back to the menu on a released Return key
 * or once ScoresManager raises its static flag.
 */
using UnityEngine;
using Assets.Code.Interfaces;
using UnityEngine.SceneManagement;

namespace Assets.Code.States {
    public class State7_Scores : IStateBase {
        private StateManager stManager;

        public State7_Scores(StateManager managerRef) {
            stManager = managerRef;
            if (SceneManager.GetActiveScene().name != "SCN7-Scores") {
                SceneManager.LoadScene("SCN7-Scores");
            }
        }

        public void StateUpdate() {
            if (Input.GetKeyUp(KeyCode.Return) || ScoresManager.returnToMainMenuM) {
                stManager.SwitchState(new State2_Menu(stManager));
                // Clearing the flag stops the next visit to the scores from leaving at once.
                ScoresManager.returnToMainMenuM = false;
            }
        }

        public void PauseQuit() { }
        public void ContinueGame() { }
    }
}
