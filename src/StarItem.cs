/*
 * Spins the star in place every frame and plays its particle system whenever GAME_REWARD is
 * posted, which GamePlayerController does on each score.
 */
using Assets.Scripts.OO;
using UnityEngine;

public class StarItem : MonoBehaviour, IListener
{

    [SerializeField]
    private  float  _speed;
    private  Vector3 _zAxis;
    private Vector3 _yAxis;

    [SerializeField]
    private ParticleSystem _particleSystem;
	// Use this for initialization
	void Start () {
	    _zAxis = new Vector3(0,0,1);
        _yAxis = new Vector3(0,1,0);

        _particleSystem.transform.position = this.gameObject.transform.position;
        EventManager.Instance.AddListener(EVENT_TYPE.GAME_REWARD,this);
	}
	
	// Update is called once per frame
    void Update()
    {
        // Rotates about a vertical axis through its own position, so it spins without moving;
        // _speed is degrees per frame, so the spin rate depends on frame rate.
        transform.RotateAround(this.gameObject.transform.position, _yAxis, _speed);
    }

    public void OnEvent(EVENT_TYPE eventType, Component Sender, Object Param = null)
    {
        switch (eventType)
        {
            case EVENT_TYPE.GAME_REWARD:
                DisplayParticleSystem();
                break;
        }
    }

    private void DisplayParticleSystem()
    {
        _particleSystem.Play();
    }
}
