using UnityEngine;

public class CreateMapModeGame : MonoBehaviour {
  /// <summary>
  /// Set per object in the inspector. setupMapForMode switches on it.
  /// </summary>
  public enum TYPE_MODE_MAP { COUNT_ENEMY, SURVIVAL, DEFENSE, BATTLEFIELD,ENDLESS_DEFENSE}
  public TYPE_MODE_MAP typeModeMap;

  // Use this for initialization
  void Start() {
    
  }
	
  // Update is called once per frame
  void Update() {
  	
  }

  public void setupMapForMode() {
    switch (typeModeMap) {
      case TYPE_MODE_MAP.COUNT_ENEMY: break;
      case TYPE_MODE_MAP.SURVIVAL: break;
    }
  }
}
