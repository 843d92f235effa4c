/*
 * Bobs the object up and down in local space without end: moveUp and moveDown each tween local y
 * to y or 0 over time seconds and call the other on completion. It eases out going up and in going
 * down, and the mesh stays hidden for the first second.
 */
using UnityEngine;

public class MoveLenXuong : MonoBehaviour {
  MeshRenderer mesh;
  public float time = 1;
  public float y = 50;

  // Use this for initialization
  void Start() {
    mesh = GetComponent<MeshRenderer>();
    mesh.enabled = false;
    Invoke("showMesh", 1);
    moveUp();   
  }
  void showMesh() {
    mesh.enabled = true;
  }
	
  // Update is called once per frame
  void Update() {
  	
  }

  void moveUp() {
    iTween.MoveTo(gameObject, iTween.Hash("y", y, "time", time, "islocal", true, "oncomplete", "moveDown", "oncompletetarget", this.gameObject, "easeType", iTween.EaseType.easeOutCubic));
  }

  void moveDown() {
    iTween.MoveTo(gameObject, iTween.Hash("y", 0, "time", time, "islocal", true, "oncomplete", "moveUp", "oncompletetarget", this.gameObject, "easeType", iTween.EaseType.easeInCubic)); 
  }
}
