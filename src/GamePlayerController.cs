/*
 * Drives one round of play through events, subscribing in Start to GAME_SCORE and GAME_OVER on
 * EventManager. Each score adds a point, refreshes the text, and plays a sound with a camera
 * shake. It then posts GAME_REWARD, which Timer and StarItem handle to reset the clock and show
 * particles. When GAME_OVER arrives, for example from Timer, the round pauses, a new high score is
 * saved, the result panel is filled, the camera blur is turned on and the panel animates. Restart
 * and Exit reset state before reloading the scene or going home.
 */
using System.Collections;
using Assets.Scripts;
using Assets.Scripts.OO;
using Assets.Scripts.Setting;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class GamePlayerController : MonoBehaviour, IListener
{

    public SceneManager sceneManager;
    private int _score;
    private int _maxScore;
    private int _rank;
    private bool _isGameOver;

    [SerializeField]
    private AudioClip _audioSuccess;

    private CameraShake _cameraShake;

    public Text ScoreText;
    public GameObject gameOverPanel;

    [SerializeField]
    private Text _txtEndScore;

    [SerializeField]
    private Text _txtHighestScore;

    [SerializeField]
    private Text _txtMaxScore;

    [SerializeField]
    private Text _txtRank;
    
    private void Awake()
    {
        MakeInstance();
    }

    private void Start()
    {
        EventManager.Instance.AddListener(EVENT_TYPE.GAME_SCORE, this);
        EventManager.Instance.AddListener(EVENT_TYPE.GAME_OVER, this);
        _cameraShake = new CameraShake();
        _isGameOver = false;
    }

    private void MakeInstance()
    {
        sceneManager = SceneManager.GetInstance();
    }

    private void AddScore()
    {
        _score += 1;

    }

    private void AddBonus()
    {
        _maxScore += 1;
    }

    private void UpdateTextScore()
    {
        if (ScoreText == null) return;
        ScoreText.text = _score + string.Empty;
    }

    private void PlayAudioSuccess()
    {
        SoundManager.Instance.Play(_audioSuccess);
        StartCoroutine(_cameraShake.Shake());
    }

    private void PlayAudioEnd()
    {
        if (SoundManager.Instance == null) return;

        SoundManager.Instance.FindAndPlay("successful");
    }

    public void OnEvent(EVENT_TYPE eventType, Component Sender, Object Param = null)
    {
        switch (eventType)
        {
            case EVENT_TYPE.GAME_SCORE:
                AddScore();
                UpdateTextScore();
                PlayAudioSuccess();
                //AddTime
                UpdateTimeLeft();
                break;
            case EVENT_TYPE.GAME_OVER:
                GameOver();
                UpdateTextScore();
                break;
            case EVENT_TYPE.GAME_RESTART:
                Restart();
                break;
        }
    }

    private void GameOver()
    {
        // Guards against repeated GAME_OVER posts, so saving and the panel animation run once per
        // round.
        if (_isGameOver) return;

        _isGameOver = true;

        PlayAudioEnd();
        // Without a panel only the end sound plays; the state is not paused and the score is not
        // saved.
        if (gameOverPanel == null) return;

        GameStateManager.Instance.OnPause();
        // Saving comes before UpdatePanelScore so the highest-score text already includes this
        // round's score.
        SaveGameData();
        UpdatePanelScore();
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<BlurOptimized>().enabled = true;
        gameOverPanel.SetActive(true);
        Animate();
    }

    public void Restart()
    {
        ResetScore();
        SoundManager.Instance.FindAndPlay("click_retry");
        // Reloads the current scene by index; the lines below also clear the blur, hide the panel
        // and set state back to OnPlay.
        Application.LoadLevel(Application.loadedLevel);
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<BlurOptimized>().enabled = false;
        gameOverPanel.SetActive(false);
        GameStateManager.Instance.OnResume();
    }

    private void ResetScore()
    {
        _score = 0;
    }

    public void Exit()
    {
        SoundManager.Instance.FindAndPlay("click");
        GameStateManager.Instance.OnResume();
        sceneManager.ChangeScene(SceneName.HomeScene);
    }

    private void UpdatePanelScore()
    {
        //Update the results panel canvas display

        _txtEndScore.text = _score + string.Empty;
        _txtHighestScore.text = GameDataManager.Instance._gameData._GetCurrentHighScore() + string.Empty;
    }


    private void Animate()
    {
        StartCoroutine(AnimatePanelResult(gameOverPanel.GetComponent<Animator>()));
    }

    private IEnumerator AnimatePanelResult(Animator _anim)
    {
        _anim.Play("AnimPanelResult");
        // Waits for the panel animation before pausing again; WaitForSeconds uses scaled time,
        // which OnPause leaves unchanged.
        yield return new WaitForSeconds(0.7f);
        StopTime();
    }

    private void StopTime()
    {
        GameStateManager.Instance.OnPause();
    }


    private void UpdateTimeLeft()
    {
        EventManager.Instance.PostNotification(EVENT_TYPE.GAME_REWARD,this);   
    }

    private void SaveGameData()
    {
        // Only a score above the stored one is saved: with 5 stored, a score of 7 writes 7, while
        // a score of 5 returns here.
        if (_score <= GameDataManager.Instance._gameData._GetCurrentHighScore()) return;
        GameDataManager.Instance._gameData._SetCurrentHighScore(_score);

        GameDataManager.Instance.Save();
    }

    private void SyncGameData()
    {
    }
}
