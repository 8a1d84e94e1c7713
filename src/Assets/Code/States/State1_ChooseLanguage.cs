/*
 * Loads the language-chooser scene unless it is already active, then each frame polls the shared
 * GameData.readyToShowMenu flag and hands control to the menu state once it is set; nothing here
 * clears that flag.
 */
using Assets.Code.Interfaces;
using Assets.Code.States;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Code.States {
    public class State1_ChooseLanguage : IStateBase {
        private StateManager stManager;

        public State1_ChooseLanguage(StateManager managerRef) {
            stManager = managerRef;
            //only load scene if its not already loaded
            if (SceneManager.GetActiveScene().name != "SCN1-LanguageChooser") {
                SceneManager.LoadScene("SCN1-LanguageChooser");
            }
        }

        public void StateUpdate() {
            if (GameData.readyToShowMenu) {
                stManager.SwitchState(new State2_Menu(stManager));
            }
        }
        public void PauseQuit() { }
        public void ContinueGame() { }
    }
}
