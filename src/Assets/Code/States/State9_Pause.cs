/*
 * Loads no scene; each frame a pressed Escape key calls its own ContinueGame, and it never
 * switches the active state.
 */
using UnityEngine;
using Assets.Code.Interfaces;

namespace Assets.Code.States {
    public class State9_Pause : IStateBase {

        private StateManager stManager;

        public State9_Pause(StateManager managerRef) {
            stManager = managerRef;
        }

        public void StateUpdate() {
            if (Input.GetKeyDown(KeyCode.Escape)) {
                ContinueGame();
            }
        }

        public void PauseQuit() { }
        public void ContinueGame() { }
    }
}
