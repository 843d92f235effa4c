/*
 * A pickup placed by setupInGame. When touched by an object whose MotaVatThe type is AttackPlayer,
 * it applies the effect matching idItem, plays the pickup sound and destroys itself.
 */
using UnityEngine;

public class ItemCallHelp : MonoBehaviour {
  public tk2dSprite iconSprite;
  public int idItem = 1;

  // Use this for initialization
  void Start() {
    
  }

  public void setupInGame(int id, float x, float y) {
    // Id 5 becomes 6, so items set up here show the shoes sprite and give speed; the HP case runs
    // only when idItem is 5 without this call.
    if (id == 5) {
      id = 6;
    }
    idItem = id;
    switch (id) {
      case 3: iconSprite.SetSprite("hand_box"); break;
      case 4: iconSprite.SetSprite("cloth"); break;
      case 5: iconSprite.SetSprite("hp_potion"); break;
      case 6: iconSprite.SetSprite("shoes"); break;
    }
    transform.localPosition = new Vector3(x, y, y);
  }
	
  // Update is called once per frame
  void Update() {
  	// Kept awake so the rigidbody stays in trigger checks while the item lies still.
  	if (GetComponent<Rigidbody>().IsSleeping()) {
      GetComponent<Rigidbody>().WakeUp();
    }
  }

  void OnTriggerEnter(Collider col) {
    MotaVatThe mota = col.gameObject.GetComponent<MotaVatThe>();
    // Falls back to the collider's parent, for colliders on child objects.
    if (mota == null && col.transform.parent != null) {
      mota = col.transform.parent.gameObject.GetComponent<MotaVatThe>();
    }
    if (mota != null) {
      if (mota.typeVatThe == MotaVatThe.TYPE_VATTHE.AttackPlayer) {
        switch (idItem) {
          case 1: MainGamePlay.Instance.setupAiHelper(); break;
          case 2: MainGamePlay.Instance.useVehicle(2); break;
          case 3: MainGamePlay.Instance.controlPlayer.useItemInGame(DataCurrentItemInGame.DATAITEMINGAME.POWER); break;
          case 4: MainGamePlay.Instance.controlPlayer.useItemInGame(DataCurrentItemInGame.DATAITEMINGAME.DEF); break;
          case 5: MainGamePlay.Instance.controlPlayer.useItemInGame(DataCurrentItemInGame.DATAITEMINGAME.HP); break;
          case 6: MainGamePlay.Instance.controlPlayer.useItemInGame(DataCurrentItemInGame.DATAITEMINGAME.SPEED); break;
        }
        SoundManager.Instance.nhatitem();
        Destroy(gameObject);
      }
    }
  }
}
