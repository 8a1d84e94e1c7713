/*
 * Loads the quit scene unless it is active, then each frame waits for GameData.readyToQuit before
 * calling Application.Quit, which ends a built player but not play mode in the editor.
 */
using UnityEngine;
using Assets.Code.Interfaces;
using Assets.Code.States;

namespace Assets.Code.States {
    public class State8_Quit : IStateBase {

        private StateManager stManager;

        public State8_Quit(StateManager managerRef) {
            stManager = managerRef;
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "SCN8-Quit") {
                UnityEngine.SceneManagement.SceneManager.LoadScene("SCN8-Quit");
            }
        }

        public void StateUpdate() {
            if (GameData.readyToQuit) {
                Application.Quit();
            }
        }
        public void PauseQuit() { }
        public void ContinueGame() { }
    }
}
