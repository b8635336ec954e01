/*
 * Turns a ball's contacts into game events. Entering a score zone posts a score and plays a hit
 * sound once per ball, or twice if a star bonus zone was entered first. Hitting the background
 * after a throw plays a bounce sound, waits a random 0.4–0.8 s, and then posts game over unless
 * the ball scored. Copies that are not the source ball are then destroyed.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts.OO;

public class BastketBall : MonoBehaviour
{
  public bool IsThrow;
  public bool IsBonus;
  public bool IsScored;
  /// <summary>
  /// The source ball is never destroyed by this script; only copies with this set to false are.
  /// </summary>
  public bool IsSource = true;
  private Rigidbody2D _myBody;

  private void Awake()
  {
    _InitializeVariables();
  }

  private void FixedUpdate()
  {
  }

  private void _InitializeVariables()
  {
    _myBody = GetComponent<Rigidbody2D>();
    IsThrow = false;
    IsScored = false;
    IsBonus = false;
  }

  void OnCollisionEnter2D(Collision2D target)
  {
    if (IsThrow && (target.gameObject.tag == "Background"))
    {
      PlayMySound();
      StartCoroutine(WaitForEnd());
    }
    if(target.gameObject.tag == "hitball")
    {
      PlayAudioHitBastket();
    }
  }

  void OnTriggerEnter2D(Collider2D target)
  {
    if (target.gameObject.tag == "Score" && !IsScored)
    {
      AddScore();
      // Set before the bonus check, so later score-zone entries by this ball add nothing.
      IsScored = true;
      if (IsBonus)
      {
        AddScore();
      }
    }
    if (target.gameObject.tag == "StarBonus")
    {
      IsBonus = true;
      AddReward();
    }
  }


  private void PlayAudioHitBastket()
  {
    SoundManager.Instance.FindAndPlay("basketballbouce");
  }
  IEnumerator WaitForEnd()
  {
    yield return new WaitForSeconds(Random.Range(0.4f, 0.8f));
    if (!IsScored)
    {
      EventManager.Instance.PostNotification(EVENT_TYPE.GAME_OVER, this, null);
    }
    if (!IsSource)
    {
      Destroy(this.gameObject);
    }
  }

  void OnBecameInvisible()
  {
    if (this.gameObject.active)
    {
      StartCoroutine(SelfDestroy());
    }
  }

  IEnumerator SelfDestroy()
  {
    // Integer Random.Range(1, 2) excludes 2, so this wait is always one second.
    yield return new WaitForSeconds(Random.Range(1, 2));
    if (!IsSource)
    {
      Destroy(this.gameObject);
    }
  }

  private void AddScore()
  {
    EventManager.Instance.PostNotification(EVENT_TYPE.GAME_SCORE, this, null);
    SoundManager.Instance.FindAndPlay("baskethit");
  }

  void AddReward()
  {
  }

  void PlayMySound()
  {
    SoundManager.Instance.FindAndPlay("basketballbouce");
  }
}
