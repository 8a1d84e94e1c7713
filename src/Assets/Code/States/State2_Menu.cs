/*
 * Loads the menu scene unless it is already active, and each frame turns
 * MainMenuManager.thisSelectedMenu into the next state: 0 play, 1 how-to, 2 settings, 3 credits, 4
 * scores, 5 quit.
 */
using Assets.Code.Interfaces;
using Assets.Code.States;
using UnityEngine;
using UnityEngine.SceneManagement;


namespace Assets.Code.States {
    public class State2_Menu : IStateBase {
        private StateManager stManager;

        public State2_Menu(StateManager managerRef) {
            stManager = managerRef;
            //only load scene if its not already loaded
            if (SceneManager.GetActiveScene().name != "SCN2-Menu") {
                SceneManager.LoadScene("SCN2-Menu");
            }           
        }

        public void StateUpdate() {
            //according to thisSelectedMenu
            if (MainMenuManager.thisSelectedMenu == 0) {
                stManager.SwitchState(new State3_Play(stManager));
            }
            if (MainMenuManager.thisSelectedMenu == 1) {
                stManager.SwitchState(new State4_Howto(stManager));
            }
            if (MainMenuManager.thisSelectedMenu == 2) {
                stManager.SwitchState(new State5_Settings(stManager));
            }
            if (MainMenuManager.thisSelectedMenu == 3) {
                stManager.SwitchState(new State6_Credits(stManager));
            }
            if (MainMenuManager.thisSelectedMenu == 4) {
                stManager.SwitchState(new State7_Scores(stManager));
            }
            if (MainMenuManager.thisSelectedMenu == 5) {
                stManager.SwitchState(new State8_Quit(stManager));
            }

        }

        public void PauseQuit() { }
        public void ContinueGame() { }
    }
}
