/*
 * Drives a pooled blood drop. setupMoveBullet places and launches it, and FixedUpdate turns its
 * sprite along its path. Once the drop falls below a stop height, FixedUpdate freezes it and shows
 * one of two splat objects. After 3.5 s, ativeNo resets it and returns it to
 * MainGamePlay.Instance.listGiotMauT for reuse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControlGiotMau : MonoBehaviour {
  private float yStopFore;
  private bool isActiveFore;
  public Transform spBullet;
  public GameObject mau1;
  public GameObject mau2;
  public tk2dSprite spriMau1;
  public tk2dSprite spriMau2;
  private float xOld;
  private float yOld;

  // Use this for initialization
  void Start() {
    
  }
	
  // Update is called once per frame
  void Update() {
  	
  }
  void FixedUpdate() {
    if (isActiveFore) {
      // Checked only after ativeFore arms it 0.3 s after launch; landing turns off gravity and
      // shows mau1 or mau2 with equal odds.
      if (this.transform.position.y < yStopFore) {
        isActiveFore = false;
        this.GetComponent<Rigidbody>().velocity = Vector3.zero;
        this.GetComponent<Rigidbody>().useGravity = false;
        if (Random.Range(0, 2) == 1) {
          mau1.SetActive(true);
          spBullet.gameObject.SetActive(false);
          mau1.GetComponent<AutoDestroyTkSpire>().resetDestroy();
        } else {
          mau2.SetActive(true);
          mau2.GetComponent<AutoDestroyTkSpire>().resetDestroy();
          spBullet.gameObject.SetActive(false);
        }
        StartCoroutine("ativeNo");
      }
    }
    // Angle of the vector from the current position to the previous one, so the sprite's rotation
    // follows the last physics step's motion.
    float gocCham = changeGocBan(xOld - transform.position.x, yOld - transform.position.y);
    spBullet.transform.rotation = Quaternion.Euler(0f, 0f, gocCham - 90);

    xOld = transform.position.x;
    yOld = transform.position.y;
  }

  public void setupMoveBullet(float x, float y, float z, float foreX, float foreY, float foreZ, float kcSoVoiE) {
    // An offset in -40..39 shifts both stop height and depth: launching at y = 500 with offset 10
    // stops below 440.
    int dieuChinh = Random.Range(-40, 40);
    yStopFore = y - 70 + dieuChinh;
    this.transform.position = new Vector3(x, y, z + dieuChinh + kcSoVoiE);
    StartCoroutine("ativeFore");
    this.GetComponent<Rigidbody>().AddForce(foreX, foreY, foreZ);
    xOld = x;
    yOld = y;
  }

  IEnumerator ativeFore() {
    yield return new WaitForSeconds(0.3f);
    isActiveFore = true;
  }
  /// <summary>
  /// Undoes each change made at landing so the pooled object can be launched again.
  /// </summary>
  IEnumerator ativeNo() {
    yield return new WaitForSeconds(3.5f);
    gameObject.SetActive(false);
    isActiveFore = false;
    this.GetComponent<Rigidbody>().useGravity = true;
    yStopFore = 0f;
    spBullet.gameObject.SetActive(true);
    mau1.SetActive(false);
    mau2.SetActive(false);
    MainGamePlay.Instance.listGiotMauT.Add(gameObject);
  }

  private float changeGocBan(float kc2Object, float kcDoCao2Object) {
    return Mathf.Atan2(kcDoCao2Object, kc2Object) * Mathf.Rad2Deg;
  }
}
