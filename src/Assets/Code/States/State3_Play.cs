using Assets.Code.Interfaces;
using Assets.Code.States;
using UnityEngine;
using UnityEngine.SceneManagement;


namespace Assets.Code.States {
    public class State3_Play : IStateBase {

        private StateManager stManager;
        private bool _isPaused;

        public State3_Play(StateManager managerRef) {
            stManager = managerRef;
            //only load scene if its not already loaded
            if (SceneManager.GetActiveScene().name != "SCN3-Play") {
                SceneManager.LoadScene("SCN3-Play");
            }
        }

        public void StateUpdate() {
            if (!_isPaused) {
                //if the game is not paused

                //this is when the game is over
                if (EndGameManager.goToHighScores) {
                    stManager.SwitchState(new State7_Scores(stManager));
                }

            } else {
                //if the game is paused

            }
        }

        public void PauseQuit() {
            stManager.SwitchState(new State8_Quit(stManager));
        }
        public void ContinueGame() { }
    }
}
