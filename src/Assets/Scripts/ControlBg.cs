/*
 * Scrolls several background layers with the camera each frame, driven by the camera's x change
 * since the last frame, which is kept in toaDoCameraCu and saved at the end of Update. Camera x is
 * treated as the view's left edge and camera x plus ConfigGameplayer.wCamera as its right edge.
 * One layer is pinned to the camera. Two pairs follow it at a fraction of its movement and jump
 * when they leave the view. Two pairs of fixed tiles leapfrog each other, and a list of elements
 * is recycled as a ring.
 */
using System.Collections.Generic;
using UnityEngine;

public class ControlBg : MonoBehaviour {
  public Transform trBgMapLv3_1;
  public Transform trBgMapLv3_2;
  public float maxWidthLv3_1 = 950f;
  public float maxWidthLv3_2 = 1000f;
  /// <summary>
  /// Last x a Lv3 panel was placed at; the leftward jump subtracts from this stored value, not from
  /// the panel's current x.
  /// </summary>
  public float diemXuatPhatLv3_1;
  public float diemXuatPhatLv3_2 = 1305f;
  /// <summary>
  /// Follow divisor: a 30 unit camera move shifts the Lv3 panels 10 units, so they scroll past at
  /// two thirds of the camera's speed; the Lv2 divisor of 4 works the same way.
  /// </summary>
  private float tileDiChuyenLv3 = 3;
  /// <summary>
  /// Starts at 0, so the first frame's delta is the camera's whole x.
  /// </summary>
  private float toaDoCameraCu;
  public Transform trBgLv1_1;
  public Transform trBgLv1_2;
  public Transform trBgLv4;
  public float spaceMapLv1 = 2230f;
  public Transform trLv11_1;
  public Transform trLv11_2;
  public List<Transform> listLv0;
  /// <summary>
  /// Index of the ring's leftmost element in listLv0; the element before it, wrapped, is the
  /// rightmost. The list must not be empty and the index must stay in range.
  /// </summary>
  public int countListLv0;
  public float wElementLv0 = 765;
  /// <summary>
  /// The step between ring elements is wElementLv0 + wThua, which is 765 - 100 = 665 with the
  /// defaults.
  /// </summary>
  public float wThua = -100;
  public Transform trLv2_1;
  public Transform trLv2_2;
  public float maxWidthLv2_1 = 2230f;
  public float maxWidthLv2_2 = 2230f;
  public float diemXuatPhatLv2_1;
  public float diemXuatPhatLv2_2 = 2230f;
  private float tileDiChuyenLv2 = 4;

  // Use this for initialization
  void Start() {
    
  }
	
  // Update is called once per frame
  void Update() {
    // Lv4 copies the camera's x, so it stays fixed on screen.
    trBgLv4.position = new Vector3(CameraShake.Instance.camTransform.position.x, trBgLv4.position.y, trBgLv4.position.z);

    float kcCamera = (CameraShake.Instance.camTransform.position.x - toaDoCameraCu) / tileDiChuyenLv3;
    trBgMapLv3_1.Translate(kcCamera, 0, 0);
    trBgMapLv3_2.Translate(kcCamera, 0, 0);
    // Moving right: once the panel's right end is behind the camera, it jumps to the view's right
    // edge and scrolls in from there.
    if (trBgMapLv3_1.transform.position.x + maxWidthLv3_1 < CameraShake.Instance.camTransform.position.x && toaDoCameraCu < CameraShake.Instance.camTransform.position.x) {
      diemXuatPhatLv3_1 = CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera;
      trBgMapLv3_1.position = new Vector3(diemXuatPhatLv3_1, trBgMapLv3_1.position.y, trBgMapLv3_1.position.z);
    } else if (trBgMapLv3_1.transform.position.x > CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera) {
      if (toaDoCameraCu > CameraShake.Instance.camTransform.position.x) {
        // Moving left: the stored start steps back by a view width plus a panel width, e.g. 1305 -
        // 1000 - 1000 = -695 if wCamera were 1000.
        diemXuatPhatLv3_1 = diemXuatPhatLv3_1 - ConfigGameplayer.wCamera - maxWidthLv3_1;
        trBgMapLv3_1.position = new Vector3(diemXuatPhatLv3_1, trBgMapLv3_1.position.y, trBgMapLv3_1.position.z);
      }
    }

    if (trBgMapLv3_2.transform.position.x + maxWidthLv3_2 < CameraShake.Instance.camTransform.position.x && toaDoCameraCu < CameraShake.Instance.camTransform.position.x) {
      diemXuatPhatLv3_2 = CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera;
      trBgMapLv3_2.position = new Vector3(diemXuatPhatLv3_2, trBgMapLv3_2.position.y, trBgMapLv3_2.position.z);
    } else if (trBgMapLv3_2.transform.position.x > CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera) {
      if (toaDoCameraCu > CameraShake.Instance.camTransform.position.x) {
        diemXuatPhatLv3_2 = diemXuatPhatLv3_2 - ConfigGameplayer.wCamera - maxWidthLv3_2;
        trBgMapLv3_2.position = new Vector3(diemXuatPhatLv3_2, trBgMapLv3_2.position.y, trBgMapLv3_2.position.z);
      }
    }

    float kcCamera1 = (CameraShake.Instance.camTransform.position.x - toaDoCameraCu) / tileDiChuyenLv2;
    trLv2_1.Translate(kcCamera1, 0, 0);
    trLv2_2.Translate(kcCamera1, 0, 0);
    if (trLv2_1.transform.position.x + maxWidthLv2_1 < CameraShake.Instance.camTransform.position.x && toaDoCameraCu < CameraShake.Instance.camTransform.position.x) {
      diemXuatPhatLv2_1 = CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera;
      trLv2_1.position = new Vector3(diemXuatPhatLv2_1, trLv2_1.position.y, trLv2_1.position.z);
    } else if (trLv2_1.transform.position.x > CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera) {
      if (toaDoCameraCu > CameraShake.Instance.camTransform.position.x) {
        diemXuatPhatLv2_1 = diemXuatPhatLv2_1 - ConfigGameplayer.wCamera - maxWidthLv2_1;
        trLv2_1.position = new Vector3(diemXuatPhatLv2_1, trLv2_1.position.y, trLv2_1.position.z);
      }
    }
    if (trLv2_2.transform.position.x + maxWidthLv2_2 < CameraShake.Instance.camTransform.position.x && toaDoCameraCu < CameraShake.Instance.camTransform.position.x) {
      diemXuatPhatLv2_2 = CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera;
      trLv2_2.position = new Vector3(diemXuatPhatLv2_2, trLv2_2.position.y, trLv2_2.position.z);
    } else if (trLv2_2.transform.position.x > CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera) {
      if (toaDoCameraCu > CameraShake.Instance.camTransform.position.x) {
        diemXuatPhatLv2_2 = diemXuatPhatLv2_2 - ConfigGameplayer.wCamera - maxWidthLv2_2;
        trLv2_2.position = new Vector3(diemXuatPhatLv2_2, trLv2_2.position.y, trLv2_2.position.z);
      }
    }

    // Lv1 and Lv11 tiles never follow the camera. Moving right, once a pair's left tile has x +
    // spaceMapLv1 behind the camera, it goes spaceMapLv1 past its partner: tiles at 0 and 2230
    // with the camera at 2300 put the first tile at 4460.
    if (toaDoCameraCu < CameraShake.Instance.camTransform.position.x) {
      if (trBgLv1_1.position.x < trBgLv1_2.position.x) {
        if (trBgLv1_1.position.x + spaceMapLv1 < CameraShake.Instance.camTransform.position.x) {
          trBgLv1_1.position = new Vector3(trBgLv1_2.position.x + spaceMapLv1, trBgLv1_1.position.y, trBgLv1_1.position.z);
        }
      }
      if (trBgLv1_2.position.x < trBgLv1_1.position.x) {
        if (trBgLv1_2.position.x + spaceMapLv1 < CameraShake.Instance.camTransform.position.x) {
          trBgLv1_2.position = new Vector3(trBgLv1_1.position.x + spaceMapLv1, trBgLv1_2.position.y, trBgLv1_2.position.z);
        }
      }
      if (trLv11_1.position.x < trLv11_2.position.x) {
        if (trLv11_1.position.x + spaceMapLv1 < CameraShake.Instance.camTransform.position.x) {
          trLv11_1.position = new Vector3(trLv11_2.position.x + spaceMapLv1, trLv11_1.position.y, trLv11_1.position.z);
        }
      }
      if (trLv11_2.position.x < trLv11_1.position.x) {
        if (trLv11_2.position.x + spaceMapLv1 < CameraShake.Instance.camTransform.position.x) {
          trLv11_2.position = new Vector3(trLv11_1.position.x + spaceMapLv1, trLv11_2.position.y, trLv11_2.position.z);
        }
      }
    } else {
      // Reached when the camera moved left or stayed still: once the left tile is ahead of the
      // camera, the right tile goes spaceMapLv1 before it.
      if (trBgLv1_1.position.x > trBgLv1_2.position.x) {
        if (trBgLv1_2.position.x > CameraShake.Instance.camTransform.position.x) {
          trBgLv1_1.position = new Vector3(trBgLv1_2.position.x - spaceMapLv1, trBgLv1_1.position.y, trBgLv1_1.position.z);
        }
      }
      if (trBgLv1_2.position.x > trBgLv1_1.position.x) {
        if (trBgLv1_1.position.x > CameraShake.Instance.camTransform.position.x) {
          trBgLv1_2.position = new Vector3(trBgLv1_1.position.x - spaceMapLv1, trBgLv1_2.position.y, trBgLv1_2.position.z);
        }
      }
      if (trLv11_1.position.x > trLv11_2.position.x) {
        if (trLv11_2.position.x > CameraShake.Instance.camTransform.position.x) {
          trLv11_1.position = new Vector3(trLv11_2.position.x - spaceMapLv1, trLv11_1.position.y, trLv11_1.position.z);
        }
      }
      if (trLv11_2.position.x > trLv11_1.position.x) {
        if (trLv11_1.position.x > CameraShake.Instance.camTransform.position.x) {
          trLv11_2.position = new Vector3(trLv11_1.position.x - spaceMapLv1, trLv11_2.position.y, trLv11_2.position.z);
        }
      }
    }

    // Moving right: once the leftmost element's right end is behind the camera, it goes one step
    // past the rightmost and the index advances, wrapping to 0. With 3 elements at index 0,
    // element 0 goes after element 2.
    if (toaDoCameraCu < CameraShake.Instance.camTransform.position.x) {
      if (listLv0[countListLv0].position.x + wElementLv0 < CameraShake.Instance.camTransform.position.x) {
        listLv0[countListLv0].position = new Vector3(listLv0[(countListLv0 + listLv0.Count - 1) % listLv0.Count].position.x + wThua + wElementLv0, listLv0[countListLv0].position.y, listLv0[countListLv0].position.z);
        countListLv0++;
        if (countListLv0 >= listLv0.Count) {
          countListLv0 = 0;
        }
      }
    } else {
      // Otherwise, once the leftmost element's x - wThua is ahead of the camera, the rightmost
      // element goes one step before it and the index steps back, wrapping to the last slot.
      if (listLv0[countListLv0].position.x - wThua > CameraShake.Instance.camTransform.position.x) {
        listLv0[(countListLv0 + listLv0.Count - 1) % listLv0.Count].position = new Vector3(listLv0[countListLv0].position.x - wThua - wElementLv0, listLv0[(countListLv0 + listLv0.Count - 1) % listLv0.Count].position.y, listLv0[(countListLv0 + listLv0.Count - 1) % listLv0.Count].position.z);
        countListLv0--;
        if (countListLv0 < 0) {
          countListLv0 = listLv0.Count - 1;
        }
      }
    }
    toaDoCameraCu = CameraShake.Instance.camTransform.position.x;
  }
}
