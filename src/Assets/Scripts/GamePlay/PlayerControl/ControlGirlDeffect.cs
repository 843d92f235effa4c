/*
 * Runs the character the player must protect in defence mode. Enemy attacks that touch its trigger
 * lower its HP, at most 15 per hit, and it plays a hit animation with a 0.5 s window before the
 * next one can play. At zero HP it dies, flags the loss on MainGamePlay and shows the result
 * popup. In map-run mode it walks right every frame, dies if it leaves the camera band and calls
 * for help near either edge. Separately, leoDayLenMayBay tweens it to an aircraft and lifts it
 * away. nameStageAnimation is kept up to date by Spine's Start and Complete events.
 */
using System.Collections;
using UnityEngine;
using Spine;
using Spine.Unity;

public class ControlGirlDeffect : MonoBehaviour
{
    [SpineAnimation]
    public string idleAnimation;
    [SpineAnimation]
    public string hitAnimation;
    [SpineAnimation]
    public string dieAnimation;

    [SpineAnimation]
    public string moveAnimation;

    public SkeletonAnimation skeletonAnimation;
    public MotaVatThe motaChinhMinh;
    public GameObject bodyCollider;

    public string strOldAnimation;

    public bool isDie;
    Transform trMayBay;
    bool isLeoDayMayBay;

    public bool isActiveKhung;
    public string nameStageAnimation = "<none>";

    bool isMapRun;

    public float speedRunMap = 80f;
    /// <summary>
    /// How long isActiveKhung stays set after a hit. During that time girlHit won't replay the hit
    /// animation.
    /// </summary>
    private float timeDelayKhungLai = 0.5f; //Time delay khung

    private bool isActiveHit = true;
    float timeActiveHit = 0.1f;

    private void Awake()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        motaChinhMinh = GetComponent<MotaVatThe>();
        skeletonAnimation.state.Complete += setOnEndAnimation;
        skeletonAnimation.state.Start += setOnStartAnimation;
        nameStageAnimation = skeletonAnimation.AnimationName;
    }

    public void setOnEndAnimation(TrackEntry entry)
    {
        nameStageAnimation = "<none>";
    }

    public void setOnStartAnimation(TrackEntry entry)
    {
        nameStageAnimation = skeletonAnimation.state.ToString();
    }

    // Use this for initialization
    void Start()
    {
        if (MainGamePlay.Instance.indexTypeCamp == ControlModeGame.Mode_Battlefield)
        {
            // In Battlefield mode HP grows with the day count. For example, day 4 gives 50 + 5 × 4
            // = 70.
            motaChinhMinh.hp = 50 + 5 * ConfigGame.getDay();
            motaChinhMinh.maxHp = 50 + 5 * ConfigGame.getDay();
        }
        else
        {
            motaChinhMinh.hp = 50;
            motaChinhMinh.maxHp = 50;
        }
    }

    // Update is called once per frame
    void Update()
    {
        updateMapRun();
    }

    #region Control Vat The
    public void startCreateGirl(float xStart, float yStart)
    {
        // z is set equal to y, giving the same depth placement used for the other characters.
        transform.localPosition = new Vector3(xStart, yStart, yStart);
        skeletonAnimation.state.SetAnimation(0, idleAnimation, true);
        strOldAnimation = idleAnimation;
    }

    //Control collider
    void OnTriggerEnter(Collider col)
    {
        MotaVatThe motaVatThe = col.gameObject.GetComponent<MotaVatThe>();
        if (motaVatThe != null)
        {
            // An object that has already hit this character is ignored.
            if (motaVatThe.listObjectBoQua.Count > 0)
            {
                if (motaVatThe.listObjectBoQua.Contains(gameObject))
                {
                    return;
                }
            }
            // Special objects register this character so they only touch it once.
            if (motaVatThe.isSpecial)
            {
                motaVatThe.listObjectBoQua.Add(gameObject);
            }
            switch (motaVatThe.typeVatThe)
            {
                case MotaVatThe.TYPE_VATTHE.AttackEnemy:
                case MotaVatThe.TYPE_VATTHE.AttackAll:
                    checkHit(motaVatThe);
                    break;
            }
        }
    }

    /// <summary>
    /// Special attacks return before any damage, so they never lower HP here. For other attacks: a
    /// destroyable projectile is removed only once its pierce count is 0 or less, and a
    /// non-destroyable one spends one pierce and adds this character to its ignore list, or is
    /// hidden when out of pierces and isHideCollider is set.
    /// </summary>
    void checkHit(MotaVatThe motaVatThe)
    {
        if (motaVatThe.isSpecial)
        {
            return;
        }
        else
        {
            if (motaVatThe.isDestroy)
            {
                if (motaVatThe.indexCountXuyen <= 0)
                {
                    Destroy(motaVatThe.gameObject, 0f);
                }
            }
            else
            {
                if (motaVatThe.indexCountXuyen > 0)
                {
                    motaVatThe.indexCountXuyen--;
                    motaVatThe.listObjectBoQua.Add(gameObject);
                }
                else
                {
                    if (motaVatThe.isHideCollider)
                    {
                        motaVatThe.gameObject.SetActive(false);
                    }
                }
            }
        }
        // Damage is capped at 15. For example, indexDam 40 takes 15 HP and indexDam 9 takes 9.
        if (motaVatThe.indexDam > 15)
        {
            motaChinhMinh.hp -= 15;
        }
        else
        {
            motaChinhMinh.hp -= motaVatThe.indexDam;
        }

        if (motaChinhMinh.hp <= 0)
        {
            girlDie();
        }
        else
        {
            girlHit();
        }
    }
    void removeActiveKhung()
    {
        isActiveKhung = false;
    }

    /// <summary>
    /// Clears isActiveHit for timeActiveHit seconds, then sets it again.
    /// </summary>
    IEnumerator activeHit()
    {
        isActiveHit = false;
        yield return new WaitForSeconds(timeActiveHit);
        isActiveHit = true;
    }
    //Control Player spine
    void girlHit()
    {
        // Help is called on every hit, throttled by talkHelp itself. HP damage has already been
        // applied in checkHit, even during the hit window.
        talkHelp();

        // While the window is open the hit animation is not replayed. The restarted coroutine and
        // invoke reset both timers.
        if (!isActiveKhung)
        {
            StopCoroutine("activeHit");
            CancelInvoke("removeActiveKhung");
            StartCoroutine("activeHit");
            isActiveKhung = true;
            skeletonAnimation.state.SetAnimation(0, hitAnimation, false);
            skeletonAnimation.skeleton.SetToSetupPose();
            Invoke("removeActiveKhung", timeDelayKhungLai);
        }
    }
    void girlDie()
    {
        isDie = true;
        skeletonAnimation.state.SetAnimation(0, dieAnimation, false);
        skeletonAnimation.skeleton.SetToSetupPose();
        strOldAnimation = dieAnimation;
        // Turning off the collider stops further trigger hits.
        bodyCollider.SetActive(false);
        MainGamePlay.Instance.isPlayerDie = true;
        // The result popup appears 1.5 s after death.
        Invoke("activePopupKQ", 1.5f);
        MainGamePlay.Instance.modeDeffenceThatBai();
    }

    void activePopupKQ()
    {
        MainGamePlay.Instance.setPopupKQ(0, 0, MainGamePlay.Instance.countKillEnemy, false);
    }
    #endregion Control Vat The

    #region Control Run MAP
    public void controlMoveGirlRun()
    {
        skeletonAnimation.state.SetAnimation(0, moveAnimation, true);
        skeletonAnimation.skeleton.SetToSetupPose();
        strOldAnimation = moveAnimation;
        isMapRun = true;
    }

    /// <summary>
    /// Runs only while alive, running, not climbing and not in the hit animation. It restarts the
    /// run loop when track 0 has completed and moves right at speedRunMap per second. Outside [cam
    /// - 80, cam + wCamera + 80] it dies. Within 150 units inside either edge it calls for help.
    /// For example, with cam 0 and wCamera 1000: x -90 dies, x 100 calls, x 500 does nothing, x 900
    /// calls.
    /// </summary>
    public void updateMapRun()
    {
        if (!isDie && isMapRun && !isLeoDayMayBay && !nameStageAnimation.Equals(hitAnimation))
        {
            if (nameStageAnimation.Equals("<none>"))
            {
                skeletonAnimation.state.SetAnimation(0, moveAnimation, true);
                skeletonAnimation.skeleton.SetToSetupPose();
                strOldAnimation = moveAnimation;
            }
            transform.Translate(Time.deltaTime * speedRunMap, 0, 0);
            if (transform.position.x < (CameraShake.Instance.camTransform.position.x - 80)
            || transform.position.x > CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera + 80)
            {
                girlDie();
            }else if ((transform.position.x >= CameraShake.Instance.camTransform.position.x - 80 && transform.position.x < (CameraShake.Instance.camTransform.position.x + 150 ))
            || (transform.position.x <= (CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera + 80 ) 
                && transform.position.x > (CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera - 150)))
            {
                talkHelp();
            }
        }
    }
    #endregion 

    //Leo dây Máy Bay
    bool isRightTalk;
    /// <summary>
    /// Setting isLeoDayMayBay stops updateMapRun. The character faces the aircraft, tweens to its
    /// position one unit nearer on z in 0.5 s, then finishDenMayBay lifts it 100 units in 0.6 s,
    /// and finishKeoLen deactivates it.
    /// </summary>
    public void leoDayLenMayBay(Transform trMayBay)
    {
        bodyCollider.SetActive(false);
        this.trMayBay = trMayBay;
        isLeoDayMayBay = true;
        //Đến máy Bay
        bodyCollider.gameObject.SetActive(false);
        if (transform.position.x > trMayBay.position.x)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
        iTween.MoveTo(gameObject, iTween.Hash("position", trMayBay.position + new Vector3(0, 0, -1), "time", 0.5f, "islocal", false, "oncompletetarget", gameObject, "onComplete", "finishDenMayBay", "easeType", iTween.EaseType.linear));
    }

    void finishDenMayBay()
    {
        skeletonAnimation.state.SetAnimation(0, idleAnimation, false);
        skeletonAnimation.skeleton.SetToSetupPose();
        strOldAnimation = idleAnimation;
        iTween.MoveTo(gameObject, iTween.Hash("y", (trMayBay.position.y + 100), "time", 0.6f, "islocal", false, "oncompletetarget", gameObject, "onComplete", "finishKeoLen", "easeType", iTween.EaseType.linear));
    }

    void finishKeoLen()
    {
        gameObject.SetActive(false);
    }

    public void stopMoveEndMisstion()
    {
        isMapRun = false;
        skeletonAnimation.state.SetAnimation(0, idleAnimation, false);
        skeletonAnimation.skeleton.SetToSetupPose();
    }

    /// <summary>
    /// Allowed at most once every 0.25 s. Each call alternates the side flag passed to
    /// createTalkHelp.
    /// </summary>
    public void talkHelp()
    {
        if (isActiveTalk)
        {
            MainGamePlay.Instance.createTalkHelp(isRightTalk);
            isRightTalk = !isRightTalk;
            isActiveTalk = false;
            Invoke("checkIsActiveTalk", 0.25f);
        }
    }

    private bool isActiveTalk = true;
    void checkIsActiveTalk()
    {
        isActiveTalk = true;
    }


}
