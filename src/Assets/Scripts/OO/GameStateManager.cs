/*
 * Holds a shared GameState that survives scene loads and is set by callers through OnPause,
 * OnResume and OnEnd; Player refuses throws while it is OnPause or OnEnd.
 */
using Assets.Scripts.BaseController;
using UnityEngine;

namespace Assets.Scripts.OO
{
    public enum GameState
    {
        OnInit,
        OnPlay,
        OnPause,
        OnEnd
    }

    public class GameStateManager : MonoBehaviour
    {
        public static GameStateManager Instance;
        public GameState State;

        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
                DontDestroyOnLoad(this.gameObject);
            }
        }

        public void OnPause()
        {
            // Only State changes here; Time.timeScale is left alone, so physics keeps running.
            State = GameState.OnPause;
        }

        public void OnResume()
        {
            // Restores normal time in case something set timeScale to zero.
            Time.timeScale = 1;
            State = GameState.OnPlay;
        }

        public void OnEnd()
        {
            State = GameState.OnEnd;
        }

        public string GetDeviceId()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        public string GetDeviceModel()
        {
            return SystemInfo.deviceModel;
        }
    }
}
