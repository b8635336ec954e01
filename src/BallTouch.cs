using UnityEngine;

public class BallTouch : MonoBehaviour
{
  private void Awake()
  {
  }

  // Use this for initialization
  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {

  }
}
