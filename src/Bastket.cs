/*
 * Empty component whose Start and Update do nothing, so attaching it adds no behavior.
 */
using UnityEngine;

public class Bastket : MonoBehaviour
{
  void Start()
  {

  }
  void Update()
  {

  }
}
