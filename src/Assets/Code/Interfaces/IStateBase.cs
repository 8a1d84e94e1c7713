/*
 * Contract for game states; StateManager calls StateUpdate on the active one each frame.
 */
using UnityEngine;

namespace Assets.Code.Interfaces {
    public interface IStateBase {
        void StateUpdate();
        void PauseQuit();

        void ContinueGame();
    }

}
