using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class GetDataFromDropbox : MonoBehaviour {
  public tk2dTextMesh txtInfoLoad;
  private const string linkEnemyBase = "https://data.example/s/enemybase/EnemyBase.json?dl=1";
  private const string linkInfoMap1 = "https://data.example/s/infomap01/InfoMap01.json?dl=1";
  /// <summary>
  /// Read in step with nameLinkNeedLoad by index, so both arrays need the same length and order;
  /// the index also selects the setupData case.
  /// </summary>
  private string[] arrLinkNeedLoad = { linkEnemyBase, linkInfoMap1 };
  private string[] nameLinkNeedLoad = { "EnemyBase", "InfoMap1" };
  public bool isLoadLocal;

  public static GetDataFromDropbox instance;

  void Awake() {
    if (instance != null) {
      Destroy(instance);
    }
    instance = this;
  }

	// Use this for initialization
  void Start() {
    StartCoroutine("loadShopPack");
	}
	
	// Update is called once per frame
  void Update() {
	}

  void loadDataLocal() {
  }

  IEnumerator startWaitLoadData() {
    string infoLoad = string.Empty;
    if (arrLinkNeedLoad != null && arrLinkNeedLoad.Length > 0) {
      for (int i = 0; i < arrLinkNeedLoad.Length; i++) {
        infoLoad = nameLinkNeedLoad[i];
        txtInfoLoad.text = infoLoad;
        WWW www = new WWW(arrLinkNeedLoad[i]);
        yield return www;
        string jsonData = string.Empty;
        if (string.IsNullOrEmpty(www.error)) {
          jsonData = System.Text.Encoding.UTF8.GetString(www.bytes, 0, www.bytes.Length);
          setupData(i, jsonData);
        } else {
          Debug.Log("WWW Error: " + www.error);
        }
        Debug.Log(jsonData);
        www.Dispose();
      }
    }
  }

  void setupData(int indexDataInto, string jsonData) {
    switch (indexDataInto) {
      case 0: break;
      case 1: break;
    }
  }

  public bool isLoaded;
  /// <summary>
  /// Set once the request ends whether or not it failed, and holds an empty string on error, so
  /// callers should check isLoaded rather than this text.
  /// </summary>
  public string jsonShopPack = string.Empty;
  private const string urlShopPack = "https://data.example/s/itempackshop/InfoItemPackShop.json?dl=1";
  IEnumerator loadShopPack() {
    WWW www = new WWW(urlShopPack);
    yield return www;
    string jsonData = string.Empty;
    if (string.IsNullOrEmpty(www.error)) {
      jsonData = System.Text.Encoding.UTF8.GetString(www.bytes, 0, www.bytes.Length);
      isLoaded = true;
    } else {
      Debug.Log("WWW Error: " + www.error);
    }
    Debug.Log(jsonData);
    www.Dispose();
    jsonShopPack = jsonData;
  }
}
