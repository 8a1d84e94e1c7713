using Assets.Code.Interfaces;
using Assets.Code.States;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Code.States {

    public class State0_Begin : IStateBase {
        private StateManager stManager;
        public State0_Begin(StateManager managerRef) {
            stManager = managerRef;
            //only load scene if its not already loaded
            if (SceneManager.GetActiveScene().name != "SCN0-Intro") {
                // LoadScene replaces the current scene; the check avoids reloading when the game
                // starts already in this scene.
                SceneManager.LoadScene("SCN0-Intro");
            }
        }

        public void StateUpdate() {
            bool rTS = GameData.readyToStart;
            bool clickC = GameData.clickContinueToLang;
            //skip to language pick OR when intro is done, go to language pick
            if ((Input.GetKeyUp(KeyCode.Space) && rTS) || (rTS && clickC)) {
                stManager.SwitchState(new State1_ChooseLanguage(stManager));
            }
        }

            public void PauseQuit() { }
        public void ContinueGame() { }
    }
}
