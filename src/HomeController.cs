/*
 * Home-screen buttons that play sounds from SoundManager, load the gameplay scene through
 * SceneManager, or quit the application.
 */
using Assets.Scripts.OO;
using Assets.Scripts.Setting;
using UnityEngine;
using UnityEngine.UI;

public class HomeController : MonoBehaviour
{
    public SceneManager sceneManager;

    private void Awake()
    {
        MakeInstance();
    }

    // Use this for initialization
    private void Start()
    {
        SoundManager.Instance.FindAndPlay("Chipsound");
    }

    private void MakeInstance()
    {
        sceneManager = SceneManager.GetInstance();
    }

    public void StartGame()
    {
        SoundManager.Instance.FindAndPlay("click_retry");
        sceneManager.ChangeScene(SceneName.GamePlayScene);
        // GameStateManager persists across scenes but may not exist yet; when it does, OnResume
        // clears a pause left over from a finished round.
        if (GameStateManager.Instance != null)
        {
            GameStateManager.Instance.OnResume();
        }
    }

    public void QuitGame()
    {
        SoundManager.Instance.FindAndPlay("click");
        Application.Quit();
    }
}
