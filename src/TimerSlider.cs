/*
 * Holds a serialized Timer reference; its Start and Update bodies are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerSlider : MonoBehaviour
{

    [SerializeField]
    private Timer timer;

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
