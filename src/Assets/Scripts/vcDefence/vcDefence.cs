/*
 * Makes a defended object take hits from enemy attacks. OnTriggerEnter passes each damaging
 * MotaVatThe once to checkHit. checkHit may block a ranged attack, updates the projectile's pierce
 * or hide state and subtracts damage. At zero hp it plays an explosion, removes the object from
 * MainGamePlay.Instance.listVcDefence and destroys it, and losing the last one calls
 * phaHuyVcDefent.
 */
using System.Collections.Generic;
using UnityEngine;

public class vcDefence : MonoBehaviour {
  public MotaVatThe motaChinhMinh;

  // Use this for initialization
  void Start() {
    // Health grows with the day: day 3 gives 20 + 15 = 35, for both hp and maxHp.
    motaChinhMinh.hp = 20 + 5 * ConfigGame.getDay();
    motaChinhMinh.maxHp = 20 + 5 * ConfigGame.getDay();
  }

  void FixedUpdate() {
    if (GetComponent<Rigidbody>().IsSleeping()) {
      GetComponent<Rigidbody>().WakeUp();
    }
  }

  void OnTriggerEnter(Collider col) {
    MotaVatThe mota = col.gameObject.GetComponent<MotaVatThe>();
    // Only a MotaVatThe on the collider itself counts, not one on its parent, and no hits are
    // taken once hp reaches 0.
    if (mota != null && motaChinhMinh.hp > 0) {
      switch (mota.typeVatThe) {
        case MotaVatThe.TYPE_VATTHE.AttackEnemy:
        case MotaVatThe.TYPE_VATTHE.AttackAll:
          if (mota.isGayDam) {
            // Cleared first so one attack object deals damage only once.
            mota.isGayDam = false;
            checkHit(mota);
          }
          break;
      }
    }
  }

  void checkHit(MotaVatThe motaCol) {
    // Block chance is a percentage: with tileBlockRangerAttack at 30, rolls 0..29 out of 0..99
    // block a ranged hit. A blocked hit deals no damage but still updates the projectile as below.
    if (motaChinhMinh.tileBlockRangerAttack > 0 && (motaCol.isRangeDam && Random.Range(0, 100) < motaChinhMinh.tileBlockRangerAttack)) {
      MainGamePlay.Instance.createBlockRangeDam(transform.position.x, transform.position.y + motaChinhMinh.heightVatThe, transform.position.z);
      // A destroyable projectile is destroyed only when it has no pierce left; a non-destroyable
      // one with pierce left loses one and adds this object to listObjectBoQua.
      if (motaCol.isDestroy) {
        if (motaCol.indexCountXuyen <= 0) {
          Destroy(motaCol.gameObject);
        }
      } else if (motaCol.indexCountXuyen > 0) {
        motaCol.indexCountXuyen--;
        motaCol.listObjectBoQua.Add(gameObject);
      } else if (motaCol.isHideCollider) {
        motaCol.gameObject.SetActive(false);
      }
    } else {
      if (motaCol.isDestroy) {
        if (motaCol.indexCountXuyen <= 0) {
          Destroy(motaCol.gameObject);
        }
      } else if (motaCol.indexCountXuyen > 0) {
        motaCol.indexCountXuyen--;
        motaCol.listObjectBoQua.Add(gameObject);
      } else {
        if (motaCol.isHideCollider) {
          motaCol.gameObject.SetActive(false);
        }
        if (motaCol.isLazeGun) {
          // A laser's effect object two levels up is flagged and moved to this object's z minus 1.
          motaCol.transform.parent.parent.GetComponent<LazeEffect>().isChangeLaze = true;
          motaCol.transform.parent.parent.position = new Vector3(motaCol.transform.parent.parent.position.x, motaCol.transform.parent.parent.position.y, transform.position.z - 1);
        }
      }

      motaChinhMinh.hp -= motaCol.indexDam;
      if (motaChinhMinh.hp <= 0) {
        GameObject objGunHit;
        // The explosion effect comes from the pool when one is free, otherwise from Resources.
        if (MainGamePlay.Instance.listEffectGunT.Count > 0) {
          objGunHit = MainGamePlay.Instance.listEffectGunT[0];
          MainGamePlay.Instance.listEffectGunT.RemoveAt(0);
          objGunHit.SetActive(true);
        } else {
          objGunHit = (GameObject)Instantiate(Resources.Load("Effect/EffectGunHit"));
        }
        AutoHideAnim autoHideAnim = objGunHit.GetComponent<AutoHideAnim>();
        autoHideAnim.transform.parent = MainGamePlay.Instance.parentGamePlay;
        autoHideAnim.startAnim("rocketno", transform.position.x, transform.position.y, transform.position.z, true);
        CameraShake.Instance.shakeCamera(.5f);

        // Removing the last defended object triggers phaHuyVcDefent and stops the camera shake.
        MainGamePlay.Instance.listVcDefence.Remove(this.gameObject.transform);
        if (MainGamePlay.Instance.listVcDefence.Count == 0) {
          MainGamePlay.Instance.phaHuyVcDefent();
          CameraShake.Instance.shake = 0;
        }
        Destroy(this.gameObject);
      }
    }
  }
}
