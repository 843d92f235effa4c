/*
 * Drives one playable character, which is the touch-controlled hero, an AI ally or a robot vehicle
 * depending on isAiControler and isRobotControler. Each FixedUpdate either turns touch input into
 * SendMessage calls to sibling components (updateCheckAttack, updateCheckAttack2,
 * updateMovePlayer) or sends the AI update messages. sungBandan and activeDapVK then spawn
 * bullets, effects or a short-lived collider, and the isDelayAttack and isDelayAttackVk flags,
 * cleared by timed coroutines, pace the fire rate. Incoming triggers pass through OnTriggerEnter
 * and checkHit, which subtract HP on the shared MotaVatThe component and end in playerHit or
 * playerDie. Item buffs, knockback, boarding, death, revive and vehicle explosion run on private
 * fields driven by Invoke, coroutines and iTween callbacks.
 */
using System.Collections;
using Spine.Unity;
using UnityEngine;

public class ControlPlayer : MonoBehaviour
{
    /// <summary>
    /// Shown while an item buff is active; useItemInGame enables it and turnOffEffectItem hides it
    /// again 10 seconds later.
    /// </summary>
    public ControlEffectItem controllEffectItem;
    /// <summary>
    /// Seconds that actionDelayActtack waits before clearing isDelayAttack, so it sets the minimum
    /// gap between two primary shots.
    /// </summary>
    public float timeDelayAttackSung = 1f;
    /// <summary>
    /// Seconds that actionDelayActtackVk keeps isDelayAttackVk set after a melee swing starts, so
    /// it sets the gap between two swings.
    /// </summary>
    public float timeDelayAttackVk = 2f;
    /// <summary>
    /// Current walk speed. useItemInGame raises it for the SPEED buff, and updateItemSpeed restores
    /// it from moveSpeedOld.
    /// </summary>
    public float moveSpeed = 3f;
    /// <summary>
    /// Seconds that activeHit keeps isActiveHit false after each accepted hit.
    /// </summary>
    public float timeActiveHit = 0.2f;
    public bool isActiveHit = true;
    /// <summary>
    /// Facing flag. Every shot, effect and melee collider mirrors its horizontal offset and travel
    /// direction from this value.
    /// </summary>
    public bool isRight = true;
    public bool isXuatHien;
    /// <summary>
    /// Set for a robot vehicle. It gets its own fire patterns, skips the hit flash, and on death
    /// explodes instead of offering a revive.
    /// </summary>
    public bool isRobotControler;
    public int typeRobotControl;
    public bool isAiControler;
    /// <summary>
    /// While true, FixedUpdate stops sending updateCheckAttack. sungBandan sets it and
    /// actionDelayActtack clears it.
    /// </summary>
    public bool isDelayAttack;
    /// <summary>
    /// While true, FixedUpdate stops sending updateCheckAttack2. actionDelayActtackVk sets it and
    /// clears it.
    /// </summary>
    public bool isDelayAttackVk;
    public SkeletonAnimation skeletonAnimation;
    public GameObject attackCollider;
    public GameObject bodyCollider;
    public Transform boneBullet;
    public bool isActiveDie;
    /// <summary>
    /// The MotaVatThe component on this object. It holds hp, maxHp, crit and dodge rates, regen
    /// values and height, which many methods here read and change.
    /// </summary>
    public MotaVatThe motaChinhMinh;
    public HelpSpine helpSpine;
    public bool isCamGay;
    public bool camSungManh;
    /// <summary>
    /// One shared box collider reused by the shotgun, flamethrower and sniper. It is resized per
    /// gun and switched on for a single physics step per shot.
    /// </summary>
    public BoxCollider colliderBulletGun;
    public string trangThaiTruoc;

    public TouchStick stickWalk;
    public TouchZone zoneFire1;

    public TouchZone zoneFire2;
    /// <summary>
    /// Base gun damage. Every shot scales it by tileTangDam, so 100 becomes 150 while the POWER
    /// buff sets tileTangDam to 0.5.
    /// </summary>
    public int indexDamSung;
    /// <summary>
    /// The gun entry chosen by setupGun. While it is null, sungBandan falls through to the AI or
    /// robot branches.
    /// </summary>
    private InfoItemGun infoGun;
    /// <summary>
    /// True during the grace period after a hit. It keeps playerHit from restarting the flash until
    /// removeActiveKhung clears it timeDelayKhungLai seconds later.
    /// </summary>
    public bool isActiveKhung;
    public float timeDelayKhungLai = 0.5f;
    /// <summary>
    /// Bit mask that selects only physics layer 13. Defense mode uses it for the raycasts that push
    /// the player back.
    /// </summary>
    private int layerMask = 1 << 13;
    public string nameStageAnimation = "<none>";
    public GameObject bulletLares;
    /// <summary>
    /// LazeEffect on the laser object. banLaser creates it once and reuses it, and playerDie
    /// destroys it.
    /// </summary>
    private LazeEffect laze;
    public bool isLaser;
    /// <summary>
    /// Fraction of incoming damage removed by the DEF buff. For example, 0.5 turns a 40-damage hit
    /// into 20.
    /// </summary>
    private float tileGiamDam;
    private float tileTangDam;
    private float tileTangSpeed;
    /// <summary>
    /// Base speed captured in Start, so that the SPEED buff and its expiry never compound on an
    /// already boosted value.
    /// </summary>
    private float moveSpeedOld;
    /// <summary>
    /// Position from before this physics step's movement. In defense mode it is used to undo a move
    /// toward an obstacle.
    /// </summary>
    private float xOld;
    private float yOld;
    private float zOld;
    /// <summary>
    /// Deaths so far. It is 0 until hoiSinhPlayer sets it to 1, and that value sends the next death
    /// straight to actionDieLuon instead of the save popup.
    /// </summary>
    private int countDie;
    public bool isLeoDayMayBay;
    public Transform trMayBay;

    /// <summary>
    /// Knockback state written by setForeDay and consumed by updateAddFore: a push vector, elapsed
    /// time and total duration.
    /// </summary>
    public bool isAddFore;
    private Vector2 foreLuc;
    private float countTimeDayLui;
    private float timeDay = 0.5f;
    public bool isPressAttack1;
    public bool isPressAttack2;
    /// <summary>
    /// Bit mask that selects only physics layer 11. It stops hero 13's lunge early in
    /// updateAddFore.
    /// </summary>
    private int layerMaskVkPhi = 1 << 11;

    /// <summary>
    /// Hides the shared gun collider, the melee collider and the item effect so that none is live
    /// before the first attack. It also registers the human player with MainGamePlay; AI and robot
    /// copies skip that step.
    /// </summary>
    private void Awake()
    {
        if (colliderBulletGun != null)
            colliderBulletGun.gameObject.SetActive(false);
        if (attackCollider != null)
            attackCollider.SetActive(false);
        if (controllEffectItem != null)
            controllEffectItem.gameObject.SetActive(false);
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        motaChinhMinh = GetComponent<MotaVatThe>();
        if (!isAiControler && !isRobotControler)
            MainGamePlay.Instance.controlPlayer = this;
        // Lets sibling components run their own setup. The Spine state handlers are attached after
        // that.
        SendMessage("awakePlayer");
        skeletonAnimation.state.Complete += setOnEndAnimation;
        skeletonAnimation.state.Start += setOnStartAnimation;
        nameStageAnimation = skeletonAnimation.AnimationName;
    }

    public void setOnEndAnimation(Spine.TrackEntry entry)
    {
        nameStageAnimation = "<none>";
    }

    public void setOnStartAnimation(Spine.TrackEntry entry)
    {
        // Called whenever a Spine track starts. It stores the string form of the animation state.
        nameStageAnimation = skeletonAnimation.state.ToString();
    }


    /// <summary>
    /// Resolves touch controls and stats after every Awake has run. moveSpeedOld must be captured
    /// here, before any buff changes moveSpeed.
    /// </summary>
    private void Start()
    {
        moveSpeedOld = moveSpeed;
        if (!isAiControler)
        {
            // Robots use the touch controls too, so only AI copies skip this lookup.
            stickWalk = MainGamePlay.Instance.touchCtr.GetStick(0);
            zoneFire1 = MainGamePlay.Instance.touchCtr.GetZone(0);
            zoneFire2 = MainGamePlay.Instance.touchCtr.GetZone(1);
        }
        // Only the human hero takes melee damage and HP from the hero config. AI and robot copies
        // keep the values set on their prefabs.
        if (!isAiControler && !isRobotControler)
        {
            attackCollider.GetComponent<MotaVatThe>().indexDam =
                ControlConfigHeroes.getData(ConfigGame.getCurrentHeroId())
                    .getMeleeAttackDamage();
            motaChinhMinh.maxHp = ControlConfigHeroes.getData(ConfigGame.getCurrentHeroId()).getHp();
            // Starts each life at full health, for example maxHp 300 gives hp 300.
            motaChinhMinh.hp = motaChinhMinh.maxHp;
        }
        if (isRobotControler)
            helpSpine.setImageSung("" + ConfigGame.getCurrentHeroId());
        // Regeneration ticks once a second after a one-second delay, but only when the configured
        // regen amount is positive.
        if (motaChinhMinh.regenAShield > 0)
            InvokeRepeating("checkRegenAshield", 1f, 1f);
        if (motaChinhMinh.regenAmmo > 0)
            InvokeRepeating("checkRegenBullet", 1f, 1f);
	}

    /// <summary>
    /// Finds the gun entry whose name matches exactly and applies it. If nothing matches, the
    /// previous gun stays; if several match, each is applied and the last one wins.
    /// </summary>
    public void setupGun(string nameGun)
    {
        for (var i = 0; i < InfoGunEquip.Instance.listInfoGun.Count; i++)
            if (InfoGunEquip.Instance.listInfoGun[i].name.Equals(nameGun))
            {
                infoGun = InfoGunEquip.Instance.listInfoGun[i];
                setInfoGunPlayer(infoGun);
            }
    }

    /// <summary>
    /// Copies the gun's power flag and hitbox shape onto the shared collider and switches the
    /// sprite. banShootGun and similar methods set the hitbox again before each shot.
    /// </summary>
    private void setInfoGunPlayer(InfoItemGun infoGun)
    {
        camSungManh = infoGun.isSungManh;
        colliderBulletGun.center = infoGun.centerBodyCollider;
        colliderBulletGun.size = infoGun.sizeBodyCollider;
        helpSpine.setImageSung(infoGun.name);
    }

    /// <summary>
    /// Runs nothing while the boarding sequence is active. During the entrance (isXuatHien) it only
    /// forwards updateXuatHien, and after death it does nothing.
    /// </summary>
    private void FixedUpdate()
    {
        if (!isLeoDayMayBay)
            if (isXuatHien)
            {
                SendMessage("updateXuatHien");
            }
            else if (!isActiveDie)
            {
                // Keeps the body awake so that trigger contacts keep firing while the character
                // stands still.
                if (GetComponent<Rigidbody>().IsSleeping())
                    GetComponent<Rigidbody>().WakeUp();
				


                if (!isAiControler)
                {
                    // Saves the pre-move position so the raycasts below can undo this step's
                    // movement.
                    if (MainGamePlay.Instance.indexTypeCamp == ControlModeGame.Mode_Defense)
                    {
                        xOld = transform.position.x;
                        yOld = transform.position.y;
                        zOld = transform.position.z;
                    }

                    // Polls both fire zones every physics step. Holding a zone keeps its press
                    // flag true, so fire repeats whenever the matching delay flag clears.
                    if (MainGamePlay.Instance.touchCtr != null)
                    {
                        if (zoneFire1.UniPressed(true, false))
                        {
                            isPressAttack1 = true;
                        }
                        else
                        {
                            isPressAttack1 = false;
                            // Releasing the fire zone switches the laser off, because banLaser
                            // only ever turns it on.
                            if (bulletLares != null)
                            {
                                bulletLares.GetComponent<LazeEffect>().isActive = false;
                                bulletLares.GetComponent<LazeEffect>().isChangeLaze = false;
                            }
                        }

                        if (!isDelayAttack && isPressAttack1)
                            SendMessage("updateCheckAttack");

                        if (zoneFire2.UniPressed(true, false))
                        {
                            isPressAttack2 = true;
                        }
                        else
                        {
                            isPressAttack2 = false;
                        }
                        
                        if (!isDelayAttackVk && isPressAttack2)
                            SendMessage("updateCheckAttack2");
                        
                        if (CFInput.GetButtonDown("Jump")) {
                        }

                        // Movement is handled by a sibling component that receives this message.
                        // It must run before the defense checks below so they can compare the new
                        // position with the old one.
                        SendMessage("updateMovePlayer");
                    }
                    // In defense mode, an obstacle on layer 13 within 60 units ahead snaps x back
                    // to xOld. For example, walking right from x 100 to 103 with a hit ahead
                    // returns x to 100, while y and z keep the new values.
                    if (MainGamePlay.Instance.indexTypeCamp == ControlModeGame.Mode_Defense)
                    {
                        Ray ray;
                        RaycastHit hit;
                        if (isRight)
                        {
                            ray = new Ray(transform.position, transform.right);
                            if (Physics.Raycast(ray, out hit, 60, layerMask))
                            {
                               transform.position = new Vector3(xOld, transform.position.y, transform.position.z);
                            }
                        }
                        else
                        {
                            ray = new Ray(transform.position, transform.right*-1);
                            if (Physics.Raycast(ray, out hit, 60, layerMask))
                            {
                                transform.position = new Vector3(xOld, transform.position.y, transform.position.z);                                
                            }
                        }

                        // Vertical movement is tested with two parallel rays 20 units left and
                        // right of the player, along -forward when y fell and +forward when y
                        // rose. A hit from either ray restores both y and z.
                        if (yOld > transform.position.y)
                        {
                            ray = new Ray(new Vector3(transform.position.x - 20, transform.position.y, transform.position.z), transform.forward * -1);
                            Ray ray2 = new Ray(new Vector3(transform.position.x + 20, transform.position.y, transform.position.z), transform.forward * -1);
                            RaycastHit hit2;
                            if (Physics.Raycast(ray2, out hit2, 60, layerMask) ||
                                Physics.Raycast(ray, out hit, 60, layerMask))
                            {
                                transform.position = new Vector3(transform.position.x, yOld, zOld);
                            }
                        }
                        else
                        if (yOld < transform.position.y)
                        {
                            ray = new Ray(new Vector3(transform.position.x - 20, transform.position.y, transform.position.z), transform.forward);
                            Ray ray2 = new Ray(new Vector3(transform.position.x + 20, transform.position.y, transform.position.z),transform.forward );
                            RaycastHit hit2;
                            if (Physics.Raycast(ray2, out hit2, 60, layerMask) ||
                                Physics.Raycast(ray, out hit, 60, layerMask))
                            {
                                transform.position = new Vector3(transform.position.x, yOld, zOld);
                            }
                        }

                    }



                }
                else
                {
                    // AI allies do no input polling. They receive the follow, targeting, attack
                    // and wander messages every physics step instead.
                    SendMessage("updateTheoMucTieu");
                    SendMessage("updateLaiGanFollwer");

                    SendMessage("updateTimTargetEnemy");
                    SendMessage("updateAttackAI");
                    SendMessage("updateBoDi");
                }
            }
    }

    /// <summary>
    /// Centres the camera on the player, shifted up by half the character's height, and clamps it
    /// to the level bounds. For example, x 500 with a camera width 800 gives 100, which is then
    /// raised to xMinCamera if it falls below that.
    /// </summary>
    private void moveCameraFollowPlayer()
    {
        var xTa = transform.position.x - ConfigGameplayer.wCamera / 2;
        var yTa = transform.position.y - ConfigGameplayer.hCamera / 2 + motaChinhMinh.heightVatThe / 2;
        if (xTa < ConfigGameplayer.xMinCamera)
            xTa = ConfigGameplayer.xMinCamera;
        else if (xTa > ConfigGameplayer.xMaxCamera)
            xTa = ConfigGameplayer.xMaxCamera;

        if (yTa < ConfigGameplayer.yMinCamera)
            yTa = ConfigGameplayer.yMinCamera;
        else if (yTa > ConfigGameplayer.yMaxCamera) yTa = ConfigGameplayer.yMaxCamera;

        CameraShake.Instance.setFollowTarget(xTa, yTa,
            CameraShake.Instance.camTransform.localPosition.z);
    }

    /// <summary>
    /// Starts the short hit flag and the grace window. Hits that arrive during the window, or on a
    /// robot, do not restart it.
    /// </summary>
    public void playerHit()
    {
        if (!isActiveKhung && !isRobotControler)
        {
            // Stopping by name first means a repeated hit restarts the full timeActiveHit period
            // instead of ending at the first timer.
            StopCoroutine("activeHit");
            StartCoroutine("activeHit");
            isActiveKhung = true;
            Invoke("removeActiveKhung", timeDelayKhungLai);
        }
    }

    private IEnumerator activeHit()
    {
        isActiveHit = false;
        yield return new WaitForSeconds(timeActiveHit);
        isActiveHit = true;
    }

    /// <summary>
    /// Clears both fire delays and stops pending attack coroutines. Stopping by name only affects
    /// coroutines started through the string overload, which is how this class starts them.
    /// </summary>
    public void resetAttack()
    {
        isDelayAttackVk = false;
        isDelayAttack = false;
        StopCoroutine("activeDapVK");
        StopCoroutine("actionDelayActtackVk");
        StopCoroutine("sungBandan");
    }

    /// <summary>
    /// Repeat calls do nothing while isActiveDie is set. AI copies only raise the flag and stop
    /// updating; robots explode after 1.5 seconds; the hero gets a save popup on the first death
    /// and the final death on later ones.
    /// </summary>
    public void playerDie()
    {
        if (isActiveDie)
            return;
        MainGamePlay.Instance.btnControlPlayer.SetActive(false);
        isActiveDie = true;
        if (!isAiControler)
        {
            if (laze != null) Destroy(laze.gameObject);
            bodyCollider.SetActive(false);
            attackCollider.SetActive(false);
            if (!isRobotControler)
            {
                if (countDie == 0)
                {
                    MainGamePlay.Instance.popupSaveMe.activePopup(false);
                    // Pausing time freezes play while the save popup is open. hoiSinhPlayer or
                    // actionDieLuon sets it back to 1.
                    Time.timeScale = 0;
                }
                else
                {
                    actionDieLuon();
                }
            }
            else
            {
                Invoke("activeDieVehicle", 1.5f);
            }
        }
    }

    /// <summary>
    /// Revives after the save popup with full HP and a live body collider. Setting countDie to 1
    /// limits the player to one revive.
    /// </summary>
    public void hoiSinhPlayer()
    {
        isActiveDie = false;
        bodyCollider.SetActive(true);
        motaChinhMinh.hp = motaChinhMinh.maxHp;
        countDie = 1;
        Time.timeScale = 1;
    }

    /// <summary>
    /// Restores normal time first, because Invoke counts scaled time and the result popup would
    /// never appear with timeScale at 0.
    /// </summary>
    public void actionDieLuon()
    {
        Time.timeScale = 1;
        MainGamePlay.Instance.isPlayerDie = true;
        Invoke("activePopupKQ", 1.5f);
        CameraShake.Instance.turnOnGrayEffect();
        ControlModeGame.Instance.playerDieStopCreate();
        // Survival and endless modes each have their own end handling, which runs right after the
        // general death steps.
        if (MainGamePlay.Instance.indexTypeCamp == ControlModeGame.Mode_Survival)
            MainGamePlay.Instance.modeDeffenceSurvival();
        else if (MainGamePlay.Instance.indexTypeCamp == ControlModeGame.Mode_EndLess)
			MainGamePlay.Instance.setEndEndLesMode();
    }

    private void activePopupKQ()
    {
        MainGamePlay.Instance.setPopupKQ(0, 0, MainGamePlay.Instance.countKillEnemy, false);
    }

    /// <summary>
    /// Plays the rocket explosion effect 20 units above the vehicle, shakes the camera, notifies
    /// MainGamePlay and then destroys this vehicle object.
    /// </summary>
    private void activeDieVehicle()
    {
        GameObject bjEffectN;
        // Reuses a pooled hit effect when one is free, taking index 0 and reactivating it, and
        // otherwise loads a new copy. Every firing method below uses the same pattern.
        if (MainGamePlay.Instance.listEffectGunT.Count > 0)
        {
            bjEffectN = MainGamePlay.Instance.listEffectGunT[0];
            MainGamePlay.Instance.listEffectGunT.RemoveAt(0);
            bjEffectN.SetActive(true);
        }
        else
        {
            bjEffectN = Instantiate(Resources.Load("Effect/EffectGunHit")) as GameObject;
        }

        var autoHideAnim = bjEffectN.GetComponent<AutoHideAnim>();
        autoHideAnim.transform.parent = MainGamePlay.Instance.parentGamePlay;
        autoHideAnim.startAnim("rocketno", transform.position.x, transform.position.y + 20,
            transform.position.z - 0.1f, true);
        CameraShake.Instance.shakeCamera(0.5f);
        SoundManager.Instance .gunRocketNo();
        MainGamePlay.Instance.destroyVehicle();
        Destroy(gameObject);
    }

    /// <summary>
    /// Fires one primary attack. isDelayAttack is raised at once so FixedUpdate stops requesting
    /// shots while this coroutine waits.
    /// </summary>
    private IEnumerator sungBandan()
    {
        isDelayAttack = true;
        if (infoGun != null)
        {
            // A shot only happens when banDanTuSung accepts the current gun id. The wait of
            // timeWaitFire happens after that check and before the bullet spawns.
            if (ControlItemInGame.Instance.banDanTuSung(MainGamePlay.Instance.dataGun.id))
            {
                yield return new WaitForSeconds(infoGun.timeWaitFire);
                // Each gun type picks a firing style and a sound. The rifle-type guns and the
                // default all use banDanSungAk; only the sound differs.
                switch (infoGun.typeGun)
                {
                    case InfoItemGun.TYPE_GUN.AK47:
                        banDanSungAk();
                        SoundManager.Instance.ak47();
                        break;
                    case InfoItemGun.TYPE_GUN.Basic_gun:
                        banDanSungAk();
                        SoundManager.Instance.basicGun();
                        break;
                    case InfoItemGun.TYPE_GUN.P90:
                        banDanSungAk();
                        SoundManager.Instance.gunP90();
                        break;
                    case InfoItemGun.TYPE_GUN.M249:
                        banDanSungAk();
                        SoundManager.Instance.gunM249();
                        break;

                    case InfoItemGun.TYPE_GUN.M4A1:
                        banDanSungAk();
                        SoundManager.Instance.gunM4A1();
                        break;

                    case InfoItemGun.TYPE_GUN.PPsh_41:
                        banDanSungAk();
                        SoundManager.Instance.gunPPSH();
                        break;

                    case InfoItemGun.TYPE_GUN.Shotgun:
                        banShootGun();
                        SoundManager.Instance.gunShotGun();
                        break;

                    case InfoItemGun.TYPE_GUN.Flamethrower:
                        banFlamethrower();
                        SoundManager.Instance.flamethrower();
                        break;

                    case InfoItemGun.TYPE_GUN.Grenade_launcher:
                        banDanSungGrenade();
                        SoundManager.Instance.grenadeLauch();
                        break;

                    case InfoItemGun.TYPE_GUN.Rocket:
                        banDanSungRocket();
                        SoundManager.Instance.gunRocket();
                        break;

                    case InfoItemGun.TYPE_GUN.Sniper_rifle:
                        banSniperRifle();
                        SoundManager.Instance.gunSniperRifle();
                        break;

                    case InfoItemGun.TYPE_GUN.Desert_Scout:
                        banDesertScout();
                        SoundManager.Instance.desertScout();
                        break;
                    case InfoItemGun.TYPE_GUN.Lasergun:
                        banLaser();
                        SoundManager.Instance.lazerGun();
                        break;
                    default:
                        banDanSungAk();
                        SoundManager.Instance.basicGun();
                        break;
                }
            }
        }
        else if (isAiControler)
        {
            // AI allies carry no gun entry. They fire a fixed machine bullet after 0.2 seconds.
            yield return new WaitForSeconds(0.2f);

            banDanAkAi();
            SoundManager.Instance.basicGun();
        }
        else if (isRobotControler)
        {
            switch (typeRobotControl)
            {
                // Robot type 2 fires two bullets from two muzzle offsets, 0.15 seconds apart. Type
                // 1 swings its melee weapon instead. Other types do nothing.
                case 2:
                    banDanRoboRanger(1);
                    SoundManager.Instance.gunM4A1();
                    yield return new WaitForSeconds(0.15f);
                    banDanRoboRanger(2);
                    SoundManager.Instance.gunM4A1();
                    break;
                case 1:
                    playerDapVuKhi();
                    StartCoroutine("actionDelayActtack");
                    break;
            }
        }
    }

    /// <summary>
    /// Spawns a travelling bullet at the bone position plus the gun's offset, mirrored by facing.
    /// For example, bone x 200 with xStartBullet 30 gives 230 facing right and 170 facing left.
    /// </summary>
    private void banDanSungAk()
    {
        var bulletGun = Instantiate(Resources.Load(infoGun.nameSourceBullet)) as GameObject;
        var moveBullet = bulletGun.GetComponent<MoveBullet>();
        moveBullet.transform.parent = MainGamePlay.Instance.parentGamePlay;
        moveBullet.transform.position = new Vector3(boneBullet.position.x + infoGun.xStartBullet * (isRight ? 1 : -1),
            boneBullet.position.y + infoGun.yStartBullet, transform.position.z);
        bulletGun.GetComponent<MotaVatThe>().isRight = isRight;
        bulletGun.GetComponent<MotaVatThe>().tileCrit = motaChinhMinh.tileCrit;
        // Damage is scaled by the POWER buff and truncated to int, so 75 with a 0.5 buff becomes
        // 112.
        bulletGun.GetComponent<MotaVatThe>().indexDam = (int) (indexDamSung + indexDamSung * tileTangDam);
        moveBullet.startMove(isRight, infoGun.speedBullet);

        GameObject bjEffect;
        if (MainGamePlay.Instance.listEffectGunT.Count > 0)
        {
            bjEffect = MainGamePlay.Instance.listEffectGunT[0];
            MainGamePlay.Instance.listEffectGunT.RemoveAt(0);
            bjEffect.SetActive(true);
        }
        else
        {
            bjEffect =  Instantiate(Resources.Load("Effect/EffectGunHit")) as GameObject;
        }

        var autoHideAnimN = bjEffect.GetComponent<AutoHideAnim>();
        autoHideAnimN.transform.parent = MainGamePlay.Instance.parentGamePlay;
        autoHideAnimN.startAnim(infoGun.effect, boneBullet.position.x + infoGun.xStartEffect * (isRight ? 1 : -1),
            boneBullet.position.y + infoGun.yStartEffect, transform.position.z, isRight);
        // The fire delay starts only after the bullet and effect are spawned.
        StartCoroutine("actionDelayActtack");
    }

    /// <summary>
    /// The shotgun hits through the shared box collider, which is moved in front of the bone and
    /// enabled for one physics step, instead of spawning a bullet.
    /// </summary>
    private void banShootGun()
    {
        colliderBulletGun.transform.position = new Vector3(
            boneBullet.position.x + infoGun.xStartBullet * (isRight ? 1 : -1),
            boneBullet.position.y + infoGun.yStartBullet, transform.position.z);
        colliderBulletGun.center = new Vector3(infoGun.centerBodyCollider.x, infoGun.centerBodyCollider.y,
            infoGun.centerBodyCollider.z);
        colliderBulletGun.size = new Vector3(infoGun.sizeBodyCollider.x, infoGun.sizeBodyCollider.y,
            infoGun.sizeBodyCollider.z);
        colliderBulletGun.gameObject.GetComponent<MotaVatThe>().indexDam = (int) (indexDamSung + indexDamSung * tileTangDam);
        colliderBulletGun.gameObject.GetComponent<MotaVatThe>().isRight = isRight;
        colliderBulletGun.gameObject.GetComponent<MotaVatThe>().tileCrit = motaChinhMinh.tileCrit;
        // attackColliderBullet switches the collider on and off again after the next fixed step,
        // so each shot can register only in that step.
        SendMessage("attackColliderBullet");

        GameObject bjEffect;
        if (MainGamePlay.Instance.listEffectGunT.Count > 0)
        {
            bjEffect = MainGamePlay.Instance.listEffectGunT[0];
            MainGamePlay.Instance.listEffectGunT.RemoveAt(0);
            bjEffect.SetActive(true);
        }
        else
        {
            bjEffect = Instantiate(Resources.Load("Effect/EffectGunHit")) as GameObject;
        }

        var autoHideAnimN = bjEffect.GetComponent<AutoHideAnim>();
        autoHideAnimN.transform.parent = MainGamePlay.Instance.parentGamePlay;
        autoHideAnimN.startAnim(infoGun.effect, boneBullet.position.x + infoGun.xStartEffect * (isRight ? 1 : -1),
            boneBullet.position.y + infoGun.yStartEffect, transform.position.z, isRight);
        StartCoroutine("actionDelayActtack");
    }

    /// <summary>
    /// AI variant with a fixed machine bullet 10 units ahead and 80 units up at speed 3000. It does
    /// not depend on infoGun.
    /// </summary>
    private void banDanAkAi()
    {
        var bulletGun = Instantiate(Resources.Load("Bullets/BulletMachine")) as GameObject;
        var moveBullet = bulletGun.GetComponent<MoveBullet>();
        moveBullet.transform.parent = MainGamePlay.Instance.parentGamePlay;
        moveBullet.transform.position =
            new Vector3(transform.position.x + 10 * (isRight ? 1 : -1), transform.position.y + 80, transform.position.z);
        bulletGun.GetComponent<MotaVatThe>().isRight = isRight;
        bulletGun.GetComponent<MotaVatThe>().tileCrit = motaChinhMinh.tileCrit;
        bulletGun.GetComponent<MotaVatThe>().indexDam = (int) (indexDamSung + indexDamSung * tileTangDam);
        moveBullet.startMove(isRight, 3000f);

        GameObject bjEffect;
        if (MainGamePlay.Instance.listEffectGunT.Count > 0)
        {
            bjEffect = MainGamePlay.Instance.listEffectGunT[0];
            MainGamePlay.Instance.listEffectGunT.RemoveAt(0);
            bjEffect.SetActive(true);
        }
        else
        {
            bjEffect = Instantiate(Resources.Load("Effect/EffectGunHit")) as GameObject;
        }

        var autoHideAnimN = bjEffect.GetComponent<AutoHideAnim>();
        autoHideAnimN.transform.parent = MainGamePlay.Instance.parentGamePlay;
        autoHideAnimN.startAnim("ak", transform.position.x + 80 * (isRight ? 1 : -1), transform.position.y + 80,
            transform.position.z, isRight);
        StartCoroutine("actionDelayActtack");
    }

    /// <summary>
    /// Robot variant. indexSung 1 fires from 50 units ahead with the flash at 160 units; any other
    /// value fires from 10 units with the flash at 60.
    /// </summary>
    private void banDanRoboRanger(int indexSung)
    {
        var bulletGun = Instantiate(Resources.Load("Bullets/BulletMachine")) as GameObject;
        var moveBullet = bulletGun.GetComponent<MoveBullet>();
        moveBullet.transform.parent = MainGamePlay.Instance.parentGamePlay;
        if (indexSung == 1)
            moveBullet.transform.position =
                new Vector3(transform.position.x + 50 * (isRight ? 1 : -1), transform.position.y + 80,
                    transform.position.z);
        else
            moveBullet.transform.position =
                new Vector3(transform.position.x + 10 * (isRight ? 1 : -1), transform.position.y + 80,
                    transform.position.z);

        bulletGun.GetComponent<MotaVatThe>().isRight = isRight;
        bulletGun.GetComponent<MotaVatThe>().tileCrit = motaChinhMinh.tileCrit;
        bulletGun.GetComponent<MotaVatThe>().indexDam = (int) (indexDamSung + indexDamSung * tileTangDam);
        moveBullet.startMove(isRight, 3000f);

        GameObject bjEffect;
        if (MainGamePlay.Instance.listEffectGunT.Count > 0)
        {
            bjEffect = MainGamePlay.Instance.listEffectGunT[0];
            MainGamePlay.Instance.listEffectGunT.RemoveAt(0);
            bjEffect.SetActive(true);
        }
        else
        {
            bjEffect = Instantiate(Resources.Load("Effect/EffectGunHit")) as GameObject;
        }

        var autoHideAnimN = bjEffect.GetComponent<AutoHideAnim>();
        autoHideAnimN.transform.parent = MainGamePlay.Instance.parentGamePlay;
        if (indexSung == 1)
            autoHideAnimN.startAnim("ak", transform.position.x + 160 * (isRight ? 1 : -1), transform.position.y + 80,
                transform.position.z - 0.01f, isRight);
        else
            autoHideAnimN.startAnim("ak", transform.position.x + 60 * (isRight ? 1 : -1), transform.position.y + 80,
                transform.position.z - 0.01f, isRight);
        StartCoroutine("actionDelayActtack");
    }

    /// <summary>
    /// Ends the primary fire delay. It is started by name so that resetAttack can stop it.
    /// </summary>
    private IEnumerator actionDelayActtack()
    {
        yield return new WaitForSeconds(timeDelayAttackSung);
        isDelayAttack = false;
    }

    /// <summary>
    /// Blocks another melee request for timeDelayAttackVk seconds from the moment the swing starts.
    /// </summary>
    private IEnumerator actionDelayActtackVk()
    {
        isDelayAttackVk = true;
        yield return new WaitForSeconds(timeDelayAttackVk);
        isDelayAttackVk = false;
    }

    /// <summary>
    /// Keeps the shared hitbox live for exactly one physics step, so a single shot cannot hit twice
    /// through this collider.
    /// </summary>
    private IEnumerator attackColliderBullet()
    {
        colliderBulletGun.gameObject.SetActive(true);
        yield return new WaitForFixedUpdate();
        colliderBulletGun.gameObject.SetActive(false);
    }

    /// <summary>
    /// Uses the same one-step collider hit as the shotgun, with the flamethrower's own hitbox and
    /// effect.
    /// </summary>
    private void banFlamethrower()
    {
        colliderBulletGun.transform.position = new Vector3(
            boneBullet.position.x + infoGun.xStartBullet * (isRight ? 1 : -1),
            boneBullet.position.y + infoGun.yStartBullet, transform.position.z);
        colliderBulletGun.center = new Vector3(infoGun.centerBodyCollider.x, infoGun.centerBodyCollider.y,
            infoGun.centerBodyCollider.z);
        colliderBulletGun.size = new Vector3(infoGun.sizeBodyCollider.x, infoGun.sizeBodyCollider.y,
            infoGun.sizeBodyCollider.z);
        colliderBulletGun.gameObject.GetComponent<MotaVatThe>().indexDam = (int) (indexDamSung + indexDamSung * tileTangDam);
        colliderBulletGun.gameObject.GetComponent<MotaVatThe>().isRight = isRight;
        colliderBulletGun.gameObject.GetComponent<MotaVatThe>().tileCrit = motaChinhMinh.tileCrit;
        SendMessage("attackColliderBullet");

        GameObject bjEffect;
        if (MainGamePlay.Instance.listEffectGunT.Count > 0)
        {
            bjEffect = MainGamePlay.Instance.listEffectGunT[0];
            MainGamePlay.Instance.listEffectGunT.RemoveAt(0);
            bjEffect.SetActive(true);
        }
        else
        {
            bjEffect = Instantiate(Resources.Load("Effect/EffectGunHit")) as GameObject;
        }

        var autoHideAnimN = bjEffect.GetComponent<AutoHideAnim>();
        autoHideAnimN.transform.parent = MainGamePlay.Instance.parentGamePlay;
        autoHideAnimN.startAnim(infoGun.effect, boneBullet.position.x + infoGun.xStartEffect * (isRight ? 1 : -1),
            boneBullet.position.y + infoGun.yStartEffect, transform.position.z, isRight);
        StartCoroutine("actionDelayActtack");
    }

    /// <summary>
    /// The grenade launcher hands its start point, a horizontal speed of 30000 whose sign follows
    /// facing, and the scaled damage to BulletGrenade.
    /// </summary>
    private void banDanSungGrenade()
    {
        var bulletGun = Instantiate(Resources.Load(infoGun.nameSourceBullet)) as GameObject;
        var bulletGrenade = bulletGun.GetComponent<BulletGrenade>();
        bulletGrenade.transform.parent = MainGamePlay.Instance.parentGamePlay;
        bulletGun.GetComponent<MotaVatThe>().isRight = isRight;
        bulletGun.GetComponent<MotaVatThe>().tileCrit = motaChinhMinh.tileCrit;
        bulletGun.GetComponent<MotaVatThe>().indexDam = (int) (indexDamSung + indexDamSung * tileTangDam);
        // The offset expression still carries its own facing sign, so both branches share it and
        // differ only in the speed sign.
        if (isRight)
            bulletGrenade.setupMoveBullet(boneBullet.position.x + infoGun.xStartBullet * (isRight ? 1 : -1),
                boneBullet.position.y + infoGun.yStartBullet, transform.position.z,
                30000f, 0f, 0f, (int) (indexDamSung + indexDamSung * tileTangDam));
        else
            bulletGrenade.setupMoveBullet(boneBullet.position.x + infoGun.xStartBullet * (isRight ? 1 : -1),
                boneBullet.position.y + infoGun.yStartBullet, transform.position.z,
                -30000f, 0f, 0f, (int) (indexDamSung + indexDamSung * tileTangDam));
        GameObject bjEffect;
        if (MainGamePlay.Instance.listEffectGunT.Count > 0)
        {
            bjEffect = MainGamePlay.Instance.listEffectGunT[0];
            MainGamePlay.Instance.listEffectGunT.RemoveAt(0);
            bjEffect.SetActive(true);
        }
        else
        {
            bjEffect = Instantiate(Resources.Load("Effect/EffectGunHit")) as GameObject;
        }

        var autoHideAnimN = bjEffect.GetComponent<AutoHideAnim>();
        autoHideAnimN.transform.parent = MainGamePlay.Instance.parentGamePlay;
        autoHideAnimN.startAnim(infoGun.effect, boneBullet.position.x + infoGun.xStartEffect * (isRight ? 1 : -1),
            boneBullet.position.y + infoGun.yStartEffect, transform.position.z, isRight);
        StartCoroutine("actionDelayActtack");
    }

    /// <summary>
    /// Rockets pass position, facing and the gun's bullet speed to BulletRocket, which handles its
    /// own movement.
    /// </summary>
    private void banDanSungRocket()
    {
        var bulletGun = Instantiate(Resources.Load(infoGun.nameSourceBullet)) as GameObject;
        var bulletRocket = bulletGun.GetComponent<BulletRocket>();
        bulletRocket.transform.parent = MainGamePlay.Instance.parentGamePlay;
        bulletGun.GetComponent<MotaVatThe>().isRight = isRight;
        bulletGun.GetComponent<MotaVatThe>().tileCrit = motaChinhMinh.tileCrit;
        bulletGun.GetComponent<MotaVatThe>().indexDam = (int) (indexDamSung + indexDamSung * tileTangDam);
        bulletRocket.setupActiveBullet(
            boneBullet.position.x + infoGun.xStartBullet * (isRight ? 1 : -1),
            boneBullet.position.y + infoGun.yStartBullet, transform.position.z, isRight, infoGun.speedBullet);
        GameObject bjEffect;
        if (MainGamePlay.Instance.listEffectGunT.Count > 0)
        {
            bjEffect = MainGamePlay.Instance.listEffectGunT[0];
            MainGamePlay.Instance.listEffectGunT.RemoveAt(0);
            bjEffect.SetActive(true);
        }
        else
        {
            bjEffect = Instantiate(Resources.Load("Effect/EffectGunHit")) as GameObject;
        }

        var autoHideAnimN = bjEffect.GetComponent<AutoHideAnim>();
        autoHideAnimN.transform.parent = MainGamePlay.Instance.parentGamePlay;
        autoHideAnimN.startAnim(infoGun.effect, boneBullet.position.x + infoGun.xStartEffect * (isRight ? 1 : -1),
            boneBullet.position.y + infoGun.yStartEffect, transform.position.z, isRight);
        StartCoroutine("actionDelayActtack");
    }

    /// <summary>
    /// The sniper shot is another one-step collider hit, shaped by the sniper's hitbox values.
    /// </summary>
    private void banSniperRifle()
    {
        colliderBulletGun.transform.position = new Vector3(
            boneBullet.position.x + infoGun.xStartBullet * (isRight ? 1 : -1),
            boneBullet.position.y + infoGun.yStartBullet, transform.position.z);
        colliderBulletGun.center = new Vector3(infoGun.centerBodyCollider.x, infoGun.centerBodyCollider.y,
            infoGun.centerBodyCollider.z);
        colliderBulletGun.size = new Vector3(infoGun.sizeBodyCollider.x, infoGun.sizeBodyCollider.y,
            infoGun.sizeBodyCollider.z);
        colliderBulletGun.gameObject.GetComponent<MotaVatThe>().indexDam = (int) (indexDamSung + indexDamSung * tileTangDam);
        colliderBulletGun.gameObject.GetComponent<MotaVatThe>().isRight = isRight;
        colliderBulletGun.gameObject.GetComponent<MotaVatThe>().tileCrit = motaChinhMinh.tileCrit;
        SendMessage("attackColliderBullet");

        GameObject bjEffect;
        if (MainGamePlay.Instance.listEffectGunT.Count > 0)
        {
            bjEffect = MainGamePlay.Instance.listEffectGunT[0];
            MainGamePlay.Instance.listEffectGunT.RemoveAt(0);
            bjEffect.SetActive(true);
        }
        else
        {
            bjEffect = Instantiate(Resources.Load("Effect/EffectGunHit")) as GameObject;
        }

        var autoHideAnimN = bjEffect.GetComponent<AutoHideAnim>();
        autoHideAnimN.transform.parent = MainGamePlay.Instance.parentGamePlay;
        autoHideAnimN.startAnim(infoGun.effect, boneBullet.position.x + infoGun.xStartEffect * (isRight ? 1 : -1),
            boneBullet.position.y + infoGun.yStartEffect, transform.position.z, isRight);
        StartCoroutine("actionDelayActtack");
    }

    /// <summary>
    /// Desert Scout fires a travelling bullet the same way as banDanSungAk.
    /// </summary>
    private void banDesertScout()
    {
        var bulletGun = Instantiate(Resources.Load(infoGun.nameSourceBullet)) as GameObject;
        var moveBullet = bulletGun.GetComponent<MoveBullet>();
        moveBullet.transform.parent = MainGamePlay.Instance.parentGamePlay;
        moveBullet.transform.position = new Vector3(boneBullet.position.x + infoGun.xStartBullet * (isRight ? 1 : -1),
            boneBullet.position.y + infoGun.yStartBullet, transform.position.z);
        bulletGun.GetComponent<MotaVatThe>().isRight = isRight;
        bulletGun.GetComponent<MotaVatThe>().tileCrit = motaChinhMinh.tileCrit;
        bulletGun.GetComponent<MotaVatThe>().indexDam = (int) (indexDamSung + indexDamSung * tileTangDam);
        moveBullet.startMove(isRight, infoGun.speedBullet);

        GameObject bjEffect;
        if (MainGamePlay.Instance.listEffectGunT.Count > 0)
        {
            bjEffect = MainGamePlay.Instance.listEffectGunT[0];
            MainGamePlay.Instance.listEffectGunT.RemoveAt(0);
            bjEffect.SetActive(true);
        }
        else
        {
            bjEffect = Instantiate(Resources.Load("Effect/EffectGunHit")) as GameObject;
        }

        var autoHideAnimN = bjEffect.GetComponent<AutoHideAnim>();
        autoHideAnimN.transform.parent = MainGamePlay.Instance.parentGamePlay;
        autoHideAnimN.startAnim(infoGun.effect, boneBullet.position.x + infoGun.xStartEffect * (isRight ? 1 : -1),
            boneBullet.position.y + infoGun.yStartEffect, transform.position.z, isRight);
        StartCoroutine("actionDelayActtack");
    }

    /// <summary>
    /// The laser object is created on first use and then only repositioned and re-armed.
    /// FixedUpdate sets isActive back to false when the fire zone is released.
    /// </summary>
    private void banLaser()
    {
        if (bulletLares == null)
        {
            bulletLares = Instantiate(Resources.Load(infoGun.nameSourceBullet)) as GameObject;
            bulletLares.transform.parent = MainGamePlay.Instance.parentGamePlay;
            laze = bulletLares.GetComponent<LazeEffect>();
        }

        laze.transform.position = new Vector3(boneBullet.position.x + infoGun.xStartBullet * (isRight ? 1 : -1),
            boneBullet.position.y + infoGun.yStartBullet, transform.position.z);
        laze.colliderAttack.GetComponent<MotaVatThe>().isRight = isRight;
        laze.colliderAttack.GetComponent<MotaVatThe>().tileCrit = motaChinhMinh.tileCrit;
        laze.colliderAttack.GetComponent<MotaVatThe>().indexDam = (int) (indexDamSung + indexDamSung * tileTangDam);
        laze.isActive = true;
        laze.isRight = isRight;
        // Flips the beam by mirroring the x scale and keeps the y and z scale unchanged.
        if (isRight)
            bulletLares.transform.localScale = new Vector3(1, bulletLares.transform.localScale.y,
                bulletLares.transform.localScale.z);
        else
            bulletLares.transform.localScale = new Vector3(-1, bulletLares.transform.localScale.y,
                bulletLares.transform.localScale.z);
        StartCoroutine("actionDelayActtack");
    }

    /// <summary>
    /// Starts the swing and its cooldown together. The cooldown flag rises at once even though the
    /// hitbox appears 0.1 seconds later.
    /// </summary>
    public void playerDapVuKhi()
    {
        StartCoroutine("activeDapVK");
        StartCoroutine("actionDelayActtackVk");
    }

    /// <summary>
    /// Plays a swing sound chosen by hero id, with bruceGio for robots and unknown ids. It then
    /// enables the melee collider for one physics step after a 0.1-second wind-up.
    /// </summary>
    private IEnumerator activeDapVK()
    {
        if (isRobotControler)
        {
            SoundManager.Instance.bruceGio();
        }
        else
        {
            switch (ConfigGame.getCurrentHeroId())
            {
                case 1:
                    SoundManager.Instance.bruceGio();
                    break;
                case 2:
                    SoundManager.Instance.dickGio();
                    break;
                case 3: 
                    SoundManager.Instance.mayGio(); 
                    break;
                    case 4: 
                    SoundManager.Instance.drakeGio(); 
                    break;
                    case 5: 
                    SoundManager.Instance.jokerGio(); 
                    break;
                    case 6: 
                    SoundManager.Instance.terminatorGio(); 
                    break;
                    case 7: 
                    SoundManager.Instance.assasinGio(); 
                    break;
                    case 8: 
                    SoundManager.Instance.stormGio(); 
                    break;
                    case 9: 
                    SoundManager.Instance.ultronGio(); 
                    break;
                    case 10: 
                    SoundManager.Instance.captainGio(); 
                    break;
                    case 11: 
                    SoundManager.Instance.minionGio(); 
                    break;
                    case 12: 
                    SoundManager.Instance.ironmanGio(); 
                    break;
                    case 13: 
                    SoundManager.Instance.roboAvenGio(); 
                    break;
                    case 14: 
                    SoundManager.Instance.thorGio(); 
                    break;

                default:
                    SoundManager.Instance.bruceGio();
                    break;
            }
        }

        attackCollider.GetComponent<MotaVatThe>().isSoundVkTrung = true;
        attackCollider.GetComponent<MotaVatThe>().isRight = isRight;
        attackCollider.GetComponent<MotaVatThe>().tileCrit = motaChinhMinh.tileCrit;
		// Hero 13 marks itself as lunging and is pushed 200 units forward over 0.1 seconds through
		// setForeDay. The flag is cleared once the hitbox appears.
		if(ConfigGame.getCurrentHeroId() == 13)
		{
			motaChinhMinh.isVkPhiVao = true;
            setForeDay(new Vector2(200f * (isRight? 1:-1), 0), 0.1f);
		}
        yield return new WaitForSeconds (0.1f);
        attackCollider.SetActive(true);
		if(ConfigGame.getCurrentHeroId() == 13)
		{
			motaChinhMinh.isVkPhiVao = false;
		}
		else if(ConfigGame.getCurrentHeroId() == 14)
		{
			// Hero 14 spawns a lightning object 150 units in front of itself when the hitbox
			// appears.
			GameObject ligthning = Instantiate(Resources.Load("Item/lightningHero")) as GameObject;
			ligthning.transform.parent = MainGamePlay.Instance.parentGamePlay;
			ligthning.transform.position = new Vector3(this.transform.position.x + 150f * (isRight? 1:-1),this.transform.position.y,this.transform.position.z);
		}
        yield return new WaitForFixedUpdate();
        attackCollider.SetActive(false);
        // Robot type 1 swings a second time 0.5 seconds after the first, again for a single
        // physics step.
        if (isRobotControler && typeRobotControl == 1)
        {
            yield return new WaitForSeconds(0.5f);
            attackCollider.SetActive(true);
            SoundManager.Instance.bruceGio();
            yield return new WaitForFixedUpdate();
            attackCollider.SetActive(false);
        }
    }

    /// <summary>
    /// Only objects carrying MotaVatThe with an attack type that targets the player can damage it.
    /// Objects already listed in listObjectBoQua are ignored.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        var motaVatThe = col.gameObject.GetComponent<MotaVatThe>();
        if (motaVatThe != null)
        {
            if (motaVatThe.listObjectBoQua.Count > 0 && motaVatThe.listObjectBoQua.Contains(gameObject))
                return;
            // Special attacks record this player so they can hit it only once.
            if (motaVatThe.isSpecial)
                motaVatThe.listObjectBoQua.Add(gameObject);
            switch (motaVatThe.typeVatThe)
            {
                case MotaVatThe.TYPE_VATTHE.AttackEnemy:
                case MotaVatThe.TYPE_VATTHE.AttackAll:

                    if (motaChinhMinh.tileNeAttack > 0)
                    {
						// Dodge check: Random.Range(0, 100) returns 0 to 99, so tileNeAttack 25
						// dodges on 25 of the 100 values and shows a miss marker.
						if(Random.Range(0, 100) < motaChinhMinh.tileNeAttack)
							MainGamePlay.Instance.createMissDam(transform.position.x, transform.position.y + motaChinhMinh.heightVatThe, transform.position.z);
						else
							checkHit(motaVatThe);
                    }
                    else
                    {
                        checkHit(motaVatThe);
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Applies one attack. A ranged block can cancel it first; otherwise the attack's pierce count
    /// or destruction is handled, HP drops, knockback may be applied, and the hit or death message
    /// follows.
    /// </summary>
    private void checkHit(MotaVatThe motaVatThe)
    {
        // Block chance works like dodge, as a percentage out of 100, but only against ranged
        // attacks. A blocked attack is consumed the same way a hit would be and then returns
        // without damage.
        if (motaChinhMinh.tileBlockRangerAttack > 0 && motaVatThe.isRangeDam &&
            Random.Range(0, 100) < motaChinhMinh.tileBlockRangerAttack)
        {
            MainGamePlay.Instance.createBlockRangeDam(transform.position.x,
                transform.position.y + motaChinhMinh.heightVatThe, transform.position.z);
            if (motaVatThe.isDestroy)
            {
                if (motaVatThe.indexCountXuyen <= 0)
                    Destroy(motaVatThe.gameObject);
            }
            else if (motaVatThe.indexCountXuyen > 0)
            {
                motaVatThe.indexCountXuyen--;
                motaVatThe.listObjectBoQua.Add(gameObject);
            }
            else if (motaVatThe.isHideCollider)
            {
                motaVatThe.gameObject.SetActive(false);
            }

            return;
        }

        // Destroyable attacks are removed once they have no pierce charges left. Other attacks
        // spend one charge and record this player, or hide when no charges remain.
        if (motaVatThe.isDestroy)
        {
            if (motaVatThe.indexCountXuyen <= 0)
                Destroy(motaVatThe.gameObject);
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
                    motaVatThe.gameObject.SetActive(false);
                // When a laser beam's collider stops here, the beam root two levels up is told to
                // change, and its z is set to just in front of the player.
                if (motaVatThe.isLazeGun)
                {
                    motaVatThe.transform.parent.parent.GetComponent<LazeEffect>().isChangeLaze = true;
                    motaVatThe.transform.parent.parent.position = new Vector3(
                        motaVatThe.transform.parent.parent.position.x, motaVatThe.transform.parent.parent.position.y,
                        transform.position.z - 1);
                }
            }
        }
        // Damage minus the DEF reduction, truncated. For example, indexDam 40 with tileGiamDam 0.5
        // subtracts 20, and with no buff it subtracts 40.
        motaChinhMinh.hp -= (int) (motaVatThe.indexDam - motaVatThe.indexDam * tileGiamDam);
        if (!isAiControler && !isRobotControler)
            MainGamePlay.Instance.tinhUIMau(motaChinhMinh.hp, motaChinhMinh.maxHp);
        // Knockback applies only when the attack has a positive duration and a positive x force.
        // The push goes in the attack's facing direction.
        if (motaVatThe.timeLucDay > 0f && motaVatThe.lucDayLai.x > 0f)
            setForeDay(motaVatThe.lucDayLai * (motaVatThe.isRight ? 1 : -1), motaVatThe.timeLucDay);

        if (motaChinhMinh.hp <= 0)
        {
			
            // Records a kill by enemy id 8 or 9 for later use. The enemy is looked up on the
            // attack's parent object.
            var enemy = motaVatThe.transform.parent.GetComponent<AbstractEnemy>();
            if (enemy != null)
            {
                if (enemy.idEnemy == 8)
                    ConfigGame.setBiGietBoiJason();
                else if (enemy.idEnemy == 9)
                    ConfigGame.setBiGietBoiBoss();

            }

            SendMessage("playerDie");
			
        }
        else
        {
            SendMessage("playerHit");
        }
    }

    private void removeActiveKhung()
    {
        isActiveKhung = false;
    }

    /// <summary>
    /// Applies an in-game item. HP heals at once, while DEF, POWER and SPEED last 10 seconds; using
    /// the same item again cancels the pending expiry and restarts the timer.
    /// </summary>
    public void useItemInGame(DataCurrentItemInGame.DATAITEMINGAME typeItem)
    {
        switch (typeItem)
        {
            case DataCurrentItemInGame.DATAITEMINGAME.HP:
                // Heals half of maxHp, capped at maxHp. For example, hp 30 of 100 becomes 80, and
                // hp 70 of 100 becomes 100.
                motaChinhMinh.hp = motaChinhMinh.hp + motaChinhMinh.maxHp / 2;
                if (motaChinhMinh.hp > motaChinhMinh.maxHp)
                    motaChinhMinh.hp = motaChinhMinh.maxHp;
                MainGamePlay.Instance.tinhUIMau(motaChinhMinh.hp, motaChinhMinh.maxHp);
                break;
            case DataCurrentItemInGame.DATAITEMINGAME.DEF:
                tileGiamDam = 0.5f;
                CancelInvoke("updateItemGiamDam");
                Invoke("updateItemGiamDam", 10f);
                break;
            case DataCurrentItemInGame.DATAITEMINGAME.POWER:
                tileTangDam = 0.5f;
                // Melee damage is recomputed from the config value, not from the current one, so
                // repeated POWER pickups do not stack. For example, 40 becomes 60.
                var meleeDamage = ControlConfigHeroes.getData(ConfigGame.getCurrentHeroId()).getMeleeAttackDamage();
                attackCollider.GetComponent<MotaVatThe>().indexDam =
                    (int) (meleeDamage + meleeDamage * tileTangDam);
                CancelInvoke("updateItemTangDam");
                Invoke("updateItemTangDam", 10f);
                break;
            case DataCurrentItemInGame.DATAITEMINGAME.SPEED:
                tileTangSpeed = 0.3f;
                CancelInvoke("updateItemSpeed");
                Invoke("updateItemSpeed", 10f);
                // The boost is computed from moveSpeedOld, so 3 becomes 3.9 however many times the
                // item is used.
                moveSpeed = moveSpeedOld + moveSpeedOld * tileTangSpeed;
                break;
        }

        controllEffectItem.gameObject.SetActive(true);
        controllEffectItem.setupEffectItem(typeItem);
        CancelInvoke("turnOffEffectItem");
        Invoke("turnOffEffectItem", 10f);
    }

    private void updateItemGiamDam()
    {
        tileGiamDam = 0f;
    }

    /// <summary>
    /// Ends POWER by zeroing the gun multiplier and restoring the configured melee damage.
    /// </summary>
    private void updateItemTangDam()
    {
        tileTangDam = 0f;
        attackCollider.GetComponent<MotaVatThe>().indexDam =
            ControlConfigHeroes.getData(ConfigGame.getCurrentHeroId()).getMeleeAttackDamage();
    }

    private void updateItemSpeed()
    {
        tileTangSpeed = 0f;
        moveSpeed = moveSpeedOld;
    }

    private void turnOffEffectItem()
    {
        controllEffectItem.gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts boarding: hides touch controls and colliders, faces the target and tweens to it in
    /// 0.5 seconds. isLeoDayMayBay stops FixedUpdate from running any more input or AI.
    /// </summary>
    public void leoDayLenMayBay(Transform trMayBay)
    {
        this.trMayBay = trMayBay;
        MainGamePlay.Instance.pLeoLenMB();
        MainGamePlay.Instance.touchCtr.gameObject.SetActive(false);
        // In defense mode the protected character's body collider is switched off too.
        if (MainGamePlay.Instance.indexTypeCamp == ControlModeGame.Mode_Defense)
        {
            MainGamePlay.Instance.targetEndDeffect.GetComponent<ControlGirlDeffect>().bodyCollider.SetActive(false);
        }
        SendMessage("setMovePlayerDiDen");
        isLeoDayMayBay = true;
        bodyCollider.gameObject.SetActive(false);
        // Faces toward the target by mirroring the x scale, -1 when the target is to the left.
        if (transform.position.x > trMayBay.position.x)
            transform.localScale = new Vector3(-1, 1, 1);
        else
            transform.localScale = new Vector3(1, 1, 1);

        iTween.MoveTo(gameObject, iTween.Hash
        (
          "position", trMayBay.position,
          "time", 0.5f,
          "islocal", false,
          "oncompletetarget", gameObject,
          "onComplete", "finishDenMayBay",
          "easeType", iTween.EaseType.linear
        ));
    }

    /// <summary>
    /// Second boarding step, reached through the first tween's callback. It tweens 100 units above
    /// the target in 0.6 seconds and then finishKeoLen deactivates the object.
    /// </summary>
    private void finishDenMayBay()
    {
        SendMessage("setIdelPlayerLen");
        iTween.MoveTo(gameObject, iTween.Hash
        (
          "y", trMayBay.position.y + 100,
          "time", 0.6f,
          "islocal", false,
          "oncompletetarget", gameObject,
          "onComplete", "finishKeoLen",
          "easeType", iTween.EaseType.linear
        ));
    }

    private void finishKeoLen()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts a knockback or lunge of foreLuc.x spread over timeDay seconds. Calling it again
    /// replaces the current push and restarts the timer.
    /// </summary>
    public void setForeDay(Vector2 foreLuc, float timeDay)
    {
        isAddFore = true;
        this.foreLuc = foreLuc;
        countTimeDayLui = 0f;
        this.timeDay = timeDay;
    }

    /// <summary>
    /// Moves foreLuc.x times deltaTime divided by timeDay each call. For example, 200 over 0.1
    /// seconds moves 2000 units per second for about 0.1 seconds, roughly 200 in total.
    /// </summary>
    public void updateAddFore()
    {
        if (isAddFore)
        {
            countTimeDayLui += Time.deltaTime;
            // The push stops once the elapsed time reaches timeDay. The move below still runs in
            // that last call.
            if (countTimeDayLui >= timeDay)
            {
                countTimeDayLui = timeDay;
                isAddFore = false;
            }

            transform.Translate(foreLuc.x * Time.deltaTime / timeDay, 0, 0);

            // Hero 13's lunge stops early when a ray 30 units up hits layer 11 within 40 units
            // ahead.
            if (ConfigGame.getCurrentHeroId() == 13)
            {
                Ray ray;
                RaycastHit hit;
                if (isRight)
                {
                    ray = new Ray(new Vector3(transform.position.x, transform.position.y + 30, transform.position.z),
                        transform.right);
                    if (Physics.Raycast(ray, out hit, 40, layerMaskVkPhi))
                    {
                        isAddFore = false;
                    }
                }
                else
                {
                    ray = new Ray(new Vector3(transform.position.x, transform.position.y + 30, transform.position.z),
                        transform.right * -1);
                    if (Physics.Raycast(ray, out hit, 40, layerMaskVkPhi))
                    {
                        isAddFore = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds regenAShield once a second while HP is below max, capped at maxHp. Only the human hero
    /// refreshes the health bar.
    /// </summary>
    private void checkRegenAshield()
    {
        if (motaChinhMinh.hp < motaChinhMinh.maxHp)
        {
            motaChinhMinh.hp += motaChinhMinh.regenAShield;
            if (motaChinhMinh.hp > motaChinhMinh.maxHp) motaChinhMinh.hp = motaChinhMinh.maxHp;
            if (!isAiControler && !isRobotControler)
                MainGamePlay.Instance.tinhUIMau(motaChinhMinh.hp, motaChinhMinh.maxHp);
        }
    }

    /// <summary>
    /// Adds regenAmmo to the current gun's ammo once a second, whatever the ammo count is.
    /// </summary>
    private void checkRegenBullet()
    {
        ControlItemInGame.Instance.tangDan(motaChinhMinh.regenAmmo, MainGamePlay.Instance.dataGun.id);
    }

    /// <summary>
    /// Heals half of maxHp, capped at maxHp, and refreshes the health bar. For example, maxHp 101
    /// gives (int)50.5, a heal of 50.
    /// </summary>
    public void activeItemHoiMau()
    {
        motaChinhMinh.hp = motaChinhMinh.hp + (int)(motaChinhMinh.maxHp/2f);
        if(motaChinhMinh.hp > motaChinhMinh.maxHp)
            motaChinhMinh.hp = motaChinhMinh.maxHp;
        MainGamePlay.Instance.tinhUIMau(motaChinhMinh.hp, motaChinhMinh.maxHp);
    }
}
