/*
 * Flies the object sideways at 800 units per second, right when isRight is set and left otherwise.
 * It is destroyed once 50 units past the far edge of the view, taken as camera x plus
 * ConfigGameplayer.wCamera or camera x.
 */
using UnityEngine;

public class MoveMayBay : MonoBehaviour {
  public bool isRight;
  private float speed = 800;

  // Use this for initialization
  void Start() {
    
  }
	
  // Update is called once per frame
  void Update() {
    transform.Translate(Time.deltaTime * speed * (isRight ? 1 : -1), 0, 0);
    if (isRight) {
      if (transform.position.x - 50 > CameraShake.Instance.transform.position.x + ConfigGameplayer.wCamera) {
        Destroy(gameObject);
      }
    } else {
      if (transform.position.x + 50 < CameraShake.Instance.transform.position.x) {
        Destroy(gameObject);
      }
    }
  }

  public void setupMove(bool isRight) {
    this.isRight = isRight;
  }
}
