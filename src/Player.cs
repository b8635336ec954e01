/*
 * Throws a basketball toward the point where the left mouse button is released, unless the game is
 * paused or ended. The ball pool holds the ball ready to throw at index 0. After a throw, a
 * coroutine waits about one second, clones a new ball and appends it. It then removes the thrown
 * ball, so the clone becomes next.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.OO;
using UnityEngine;
using System.Collections;
public class Player : MonoBehaviour
{

    [SerializeField]
    private BastketBall _balls;
    private List<BastketBall> ballPool;
    private Object temp;
    private bool _allowThrow;
    private Vector3 start;
    private Vector3 end;

    void Awake()
    {
        _allowThrow = true;
        ballPool = new List<BastketBall>();
        ballPool.Add(_balls);
    }

    private void Start()
    {
    }

    private void Update()
    {
        Action();
    }

    private void Action()
    {
                if (Input.GetMouseButtonUp(0))
                {
                    _allowThrow = false;
                if (GameStateManager.Instance.State != GameState.OnEnd && GameStateManager.Instance.State != GameState.OnPause)
                    Thrown();
                }
    }

    private BastketBall MakeNewBall()
    {
        BastketBall temp = (BastketBall)Instantiate(_balls, this.transform.position, Quaternion.identity);
        temp.IsSource = false;
        ballPool.Add(temp);
        return temp;
    }

    private BastketBall GetOldestBall()
    {
        if (ballPool.Count == 0) return null;

        return ballPool.First();
    }

    private void Thrown()
    {
        Vector3 _tapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        float _posX = _tapPoint.x;
        float _posY = _tapPoint.y;

        var ball = GetOldestBall();
        if (ball == null) return;

        // A ball already in flight blocks further throws until its replacement arrives.
        if (ball.IsThrow) return;

        ball.IsThrow = true;
        var _rb = ball.GetComponent<Rigidbody2D>();

        var _directionThrown = (new Vector3(_posX, _posY) - this.transform.position).normalized;
        // Force grows by 75 per world unit of distance and is clamped to 100..500: 2 units gives
        // 150, 10 units gives 750 and becomes 500, and 1 unit gives 75 and becomes 100.
        var _distanceForce = ((this.transform.position - new Vector3(_posX, _posY)).magnitude * 75);
        if (_distanceForce > 500) _distanceForce = 500;
        else if (_distanceForce < 100) _distanceForce = 100;
        _rb.AddTorque(6.9f);

        _rb.AddForce((_directionThrown * _distanceForce));

        SoundManager.Instance.FindAndPlay("thrown");

        StartCoroutine(WaitToMakeNewBall());
    }

    private IEnumerator WaitToMakeNewBall()
    {
        yield return new WaitForSeconds(Random.Range(0.9f, 1.1f));

        MakeNewBall();
        // Removes the first entry, the thrown ball, so the new clone moves to the front.
        var ball = GetOldestBall();
        ballPool.Remove(ball);
    }
}
