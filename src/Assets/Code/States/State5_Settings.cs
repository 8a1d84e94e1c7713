/*
 * Loads the settings scene unless it is active, and goes back to the menu on a released Return key
 * or once SettingsManager raises returnToMainMenuS.
 */
using Assets.Code.Interfaces;
using Assets.Code.States;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Code.States {
    public class State5_Settings : IStateBase {
        private StateManager stManager;

        public State5_Settings(StateManager managerRef) {
            stManager = managerRef;
            if (SceneManager.GetActiveScene().name != "SCN5-Settings") {
                SceneManager.LoadScene("SCN5-Settings");
            }
        }

        public void StateUpdate() {
            if (Input.GetKeyUp(KeyCode.Return) || SettingsManager.returnToMainMenuS) {
                stManager.SwitchState(new State2_Menu(stManager));
                // SettingsManager sets the flag after saving the choices; clearing it stops the
                // next visit from leaving at once.
                SettingsManager.returnToMainMenuS = false;
            }
        }
        public void PauseQuit() { }
        public void ContinueGame() { }
    }
}
