/*
 * Counts TimeLeft down each frame, mirrors it on a slider, and posts GAME_OVER once when it
 * reaches zero.
 */
using Assets.Scripts.OO;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour,IListener
{

    private bool _isDone;

    public float TimeLeft;


    [SerializeField]
    private Slider _timerSilder; 
	// Use this for initialization
	void Start ()
	{
	    _isDone = false;

	    EventManager.Instance.AddListener(EVENT_TYPE.GAME_REWARD,this);
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (!_isDone)
	    {
	        if (TimeLeft > 0)
	        {
	            TimeLeft -= Time.deltaTime;
	            UpdateTimerSlider();
	            return;
	        }
            GameOver();
            // _isDone stops the countdown for good, so GAME_OVER is posted only once.
            _isDone = true;
	    }
	}

    private void GameOver()
    {
        if (EventManager.Instance == null) return;
        EventManager.Instance.PostNotification(EVENT_TYPE.GAME_OVER,this);
    }

    public void OnEvent(EVENT_TYPE eventType, Component Sender, Object Param = null)
    {
        switch (eventType)
        {
            case EVENT_TYPE.GAME_REWARD: 
                AddReward();   
                break;
        }
    }

    private void AddReward()
    {
        // Each score sets the clock back to 15 rather than adding time; after time has run out
        // this has no effect because _isDone stays true.
        TimeLeft = 15;
    }

    private void UpdateTimerSlider()
    {
        _timerSilder.value = TimeLeft;
    }
}
