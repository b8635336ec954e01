/*
 * Moves the object up and down forever between its start height plus _max and minus _min, at
 * _speed units per second, with the first direction chosen at random.
 */
using UnityEngine;

public class RandomMove : MonoBehaviour
{
    [SerializeField]
    private float _min;
    [SerializeField]
    private float _max;

    [SerializeField]
    private float _speed;

    private Vector3 _pointInit;

    private bool Up;
    private bool Down;

    void Start()
    {
        _pointInit = this.transform.position;

        RandomDirection();
    }

    private void RandomDirection()
    {
        if (Random.value < 0.5f)
        {
            Up = true;
            Down = false;
        }
        else
        {
            Down = true;
            Up = false;
        }
    }

    void Update()
    {
        // Scaling by deltaTime makes _speed units per second regardless of frame rate.
        float _step = _speed* Time.deltaTime;

        if (Up)
        {
            if (this.transform.position.y < (_pointInit.y + _max))
            {
                this.transform.position = new Vector3(this.transform.position.x, (this.transform.position.y + _step), this.transform.position.z);
            }
            else
            {
                // Down is checked right after, so the turn-around and the first downward step
                // happen in the same frame.
                Down = true;
                Up = false;
            }
        }

        if (Down)
        {
            // A position can pass a bound by up to one step before the direction flips.
            if (this.transform.position.y > (_pointInit.y - _min))
            {
                this.transform.position = new Vector3(this.transform.position.x, (this.transform.position.y - _step), this.transform.position.z);
            }
            else
            {
                Down = false;
                Up = true;
            }
        }
    }

    void FixedUpdate()
    {
    }
}
