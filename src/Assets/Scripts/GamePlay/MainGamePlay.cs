/*
 * Runs one gameplay scene as a singleton: Awake claims the static slot and sizes the joystick,
 * Start spawns the hero, gun and map, and createUIInfoGame picks for the current mode the HUD
 * icon, the camera range written to the static ConfigGameplayer fields and a once-per-second
 * timer. The Survival and Defense timers, the Exterminate kill count and the Battlefield distance
 * check run from Update, and each calls setupMayBayDon once its goal is reached, which narrows the
 * movement and camera bounds. Enemies live in listEnemyInMap, which Update, FixedUpdate, vehicle
 * swaps and enemyDieAll all read; coins and hit effects are reused from pooled lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SA.Analytics.Google;

/// <summary>
/// Other scripts reach this object through the static Instance property, and most objects it spawns
/// are parented under parentGamePlay so they share that local coordinate space.
/// </summary>
public class MainGamePlay : MonoBehaviour
{
    /// <summary>
    /// Nothing in this class sets this flag; while it is true the mode timers stop counting, kills
    /// are not counted, the Battlefield countdown freezes and the pause key is ignored.
    /// </summary>
    public bool isPlayerDie;
    public bool isMayBayDon;

    /// <summary>
    /// Hidden in Awake and shown for three seconds by activeSpecial at a random height; Update
    /// keeps its x locked to the camera while leaving its y alone.
    /// </summary>
    public Transform duongCanhbao;

    /// <summary>
    /// Updated only in Battlefield mode: the enemy whose x is closest to targetEndDeffect, or null
    /// when the enemy list is empty.
    /// </summary>
    public Transform enemyGanMucTieuNhat;

    /// <summary>
    /// Pool of hit effects; the two explosion coroutines take entry 0 and reactivate it, or
    /// instantiate a new effect when the pool is empty. This class only takes from it.
    /// </summary>
    public List<GameObject> listEffectGunT = new List<GameObject>();

    /// <summary>
    /// Every entry is expected to carry an AbstractEnemy component, since vehicle swaps and
    /// enemyDieAll fetch it without a null check.
    /// </summary>
    public List<Transform> listEnemyInMap = new List<Transform>();
    /// <summary>
    /// Filled only in Defense mode with the first three children of the spawned VCDeffent prefab.
    /// </summary>
    public List<Transform> listVcDefence = new List<Transform>();

    /// <summary>
    /// Pool used by showCoinKillEnemy: index 0 is reused first and a new prefab is loaded only when
    /// the list is empty.
    /// </summary>
    public List<GameObject> listCoinT = new List<GameObject>();
    public List<GameObject> listGiotMauT = new List<GameObject>();

    public List<GameObject> listE1 = new List<GameObject>();
    public List<GameObject> listE2 = new List<GameObject>();
    public List<GameObject> listE3 = new List<GameObject>();
    public List<GameObject> listE4 = new List<GameObject>();
    public List<GameObject> listE5 = new List<GameObject>();
    public List<GameObject> listE6 = new List<GameObject>();
    public List<GameObject> listE7 = new List<GameObject>();
    public List<GameObject> listE8 = new List<GameObject>();
    public List<GameObject> listE9 = new List<GameObject>();

    public tk2dSprite spriteAvatarInfo;

    public GameObject btnControlPlayer;
    public PopupKetQua popupKetQua;
    public ControlPopupPause popupPause;

    public PopupSaveMe popupSaveMe;
    public ControlPlayer controlPlayer;

    public Transform parentGamePlay;

    /// <summary>
    /// Backing field for Instance; Awake destroys the GameObject of any earlier holder before
    /// replacing it.
    /// </summary>
    static MainGamePlay instance;

    public TouchController touchCtr;

    public Rigidbody rigidShield;

    public Transform targetEndDeffect;

    public Transform uiInGame;

    public GameObject bulletMachine;
    public GameObject effectGunHit;
    public GameObject aiCtr;
    public GameObject mayBayDon;
    public GameObject bulletDS;
    public GameObject bulletGrenade;
    public GameObject bulletRocket;
    public GameObject robotMele;
    public GameObject robotRange;
    public GameObject e1;
    public GameObject e2;
    public GameObject e3;
    public GameObject e4;
    public GameObject e5;
    public GameObject e6;
    public GameObject e7;
    public GameObject e8;
    public GameObject e9;
    public GameObject congCoinE;
    public GameObject bulletE6;
    public GameObject giotMau;
    public GameObject nutDat;
    public GameObject spec1;
    public GameObject spec2;
    public GameObject spec3;
    public GameObject spec4;

    /// <summary>
    /// Duration in seconds of the coin counter animation; with the 0.02 s tick this is about 25
    /// steps.
    /// </summary>
    float maxCountCoinR = 0.5f;
    /// <summary>
    /// Width of the full health bar body; tinhUIMau scales it by the hp ratio.
    /// </summary>
    int maxWThanhMau = 319;
    /// <summary>
    /// Seconds both before the first xhSpecialInMap call and between later calls.
    /// </summary>
    float timeXHSpecial = 40f;

    /// <summary>
    /// When no instance has run Awake this logs an error and still returns null, so a caller that
    /// dereferences it gets a NullReferenceException.
    /// </summary>
    public static MainGamePlay Instance
    {
        get
        {
            if (instance == null)
            {
                Debug.LogError("MainGamePlay instance does not exist");
            }
            return instance;
        }
    }

    void Awake()
    {
        // The newest instance wins: the previous one's whole GameObject is destroyed, not just its
        // component.
        if (instance != null)
        {
            Destroy(instance.gameObject);
        }

        instance = this;

        duongCanhbao.gameObject.SetActive(false);

        // Mirrors the saved music and sound switches into Config as 1 or 0.
        if (ConfigGame.isMusicOn())
        {
            Config.music = 1;
        }
        else
        {
            Config.music = 0;
        }

        if (ConfigGame.isSoundOn())
        {
            Config.sound = 1;
        }
        else
        {
            Config.sound = 0;
        }

        tk2dCamera cameraT = CameraShake.Instance.GetComponent<tk2dCamera>();

        // Scales the stick by the aspect ratio relative to 16:9. At 1024x768 this gives 2 * 1.333
        // / 1.778 = 1.5.
        touchCtr.sticks[0].sizeCm = (2.0f * (cameraT.TargetResolution.x / cameraT.TargetResolution.y) / (16.0f / 9.0f));
        // Second factor relative to a 1280-wide target: 1024 / 1280 = 0.8, so the 1024x768 case
        // ends at 1.5 * 0.8 = 1.2; at 1280x720 both factors leave 2.0.
        float scale = cameraT.TargetResolution.x / 1280.0f;

        touchCtr.sticks[0].sizeCm = touchCtr.sticks[0].sizeCm * scale;


        // Re-lays out the stick only after both size adjustments, so it uses the final value.
        touchCtr.sticks[0].OnLayout();
    }
    // Use this for initialization
    void Start()
    {
        // Reports a "GamePlay" screen view through the Google Analytics client.
        Manager.Client.SendScreenHit("GamePlay");
        popupSaveMe.gameObject.SetActive(false);
        CameraShake.Instance.camTransform.position = new Vector3(0, 10, -50);
        popupKetQua.gameObject.SetActive(false);
        popupPause.gameObject.SetActive(false);
        LockScene.Instance.gameObject.SetActive(false);
        // Order matters: createGunPlayer writes into the controlPlayer made here, and createMap
        // sets indexTypeCamp, which the special-event check and checkTurtorial read below.
        createPlayer();

        createGunPlayer(0);

        createMap();

        if (indexTypeCamp != ControlModeGame.Mode_Defense)
        {
            // Defense mode never gets the timed special event; in the other modes xhSpecialInMap
            // still waits for more than 30 kills.
            InvokeRepeating("xhSpecialInMap", timeXHSpecial, timeXHSpecial);
        }

        // Baseline the coin counter animates from; set before showing the current total so the
        // first refresCoin starts from it.
        coinOldTrcRefres = ConfigGame.getCoin();

        txtCountCoin.text = ConfigGame.getCoin() + "";

        checkTurtorial();
    }

    /// <summary>
    /// Each tutorial popup is shown while its PlayerPrefs key still reads 0 (GetInt returns 0 for
    /// an absent key). The general one and a mode-specific one can both be created on the same
    /// start. Nothing here sets the keys, and setupViTriSang gets a different index per case: 6
    /// general, 9 Defense, 11 Survival, 10 Battlefield, 12 Endless.
    /// </summary>
    void checkTurtorial()
    {
        if (PlayerPrefs.GetInt("turtFirstPlay") == 0)
        {
            GameObject popupTurto = Instantiate(Resources.Load("Toturial/TurtorialG")) as GameObject;
            popupTurto.transform.parent = CameraShake.Instance.transform;
            popupTurto.transform.localPosition = new Vector3(640, 360, 5);
            popupTurto.GetComponent<ControlTurtoGamePlay>().setupViTriSang(6);
        }

        if (indexTypeCamp == ControlModeGame.Mode_Defense)
        {
            if (PlayerPrefs.GetInt("firstDeff") == 0)
            {
                GameObject popupTurto = Instantiate(Resources.Load("Toturial/TurtorialG")) as GameObject;
                popupTurto.transform.parent = CameraShake.Instance.transform;
                popupTurto.transform.localPosition = new Vector3(640, 360, 5);
                popupTurto.GetComponent<ControlTurtoGamePlay>().setupViTriSang(9);
            }
        }

        if (indexTypeCamp == ControlModeGame.Mode_Survival)
        {
            if (PlayerPrefs.GetInt("firstTonTai") == 0)
            {
                GameObject popupTurto = Instantiate(Resources.Load("Toturial/TurtorialG")) as GameObject;
                popupTurto.transform.parent = CameraShake.Instance.transform;
                popupTurto.transform.localPosition = new Vector3(640, 360, 5);
                popupTurto.GetComponent<ControlTurtoGamePlay>().setupViTriSang(11);
            }
        }

        if (indexTypeCamp == ControlModeGame.Mode_Battlefield)
        {
            if (PlayerPrefs.GetInt("firstRun") == 0)
            {
                GameObject popupTurto = Instantiate(Resources.Load("Toturial/TurtorialG")) as GameObject;
                popupTurto.transform.parent = CameraShake.Instance.transform;
                popupTurto.transform.localPosition = new Vector3(640, 360, 5);
                popupTurto.GetComponent<ControlTurtoGamePlay>().setupViTriSang(10);
            }
        }

        if (indexTypeCamp == ControlModeGame.Mode_EndLess)
        {
            if (PlayerPrefs.GetInt("firstEndless") == 0)
            {
                GameObject popupTurto = Instantiate(Resources.Load("Toturial/TurtorialG")) as GameObject;
                popupTurto.transform.parent = CameraShake.Instance.transform;
                popupTurto.transform.localPosition = new Vector3(640, 360, 5);
                popupTurto.GetComponent<ControlTurtoGamePlay>().setupViTriSang(12);
            }
        }
    }

    /// <summary>
    /// Coin total the on-screen counter animates from; showCoinKillEnemy resets it to the pre-gain
    /// total before adding coins.
    /// </summary>
    public int coinOldTrcRefres;
    /// <summary>
    /// Elapsed seconds of the running coin animation; refresCoin zeroes it on each restart.
    /// </summary>
    float countTimeCoinR;

    /// <summary>
    /// Does nothing when the baseline already equals the stored coins. Otherwise it restarts the
    /// 0.02 s animation in the matching direction, cancelling only a running invoke of that same
    /// direction.
    /// </summary>
    public void refresCoin()
    {
        if (coinOldTrcRefres != ConfigGame.getCoin())
        {
            if (ConfigGame.getCoin() > coinOldTrcRefres)
            {
                CancelInvoke("tangCoinRefres");

                countTimeCoinR = 0;

                InvokeRepeating("tangCoinRefres", 0.02f, 0.02f);
            }
            else
            {
                CancelInvoke("giamCoinRefres");

                countTimeCoinR = 0;

                InvokeRepeating("giamCoinRefres", 0.02f, 0.02f);
            }
        }
    }

    /// <summary>
    /// Linear interpolation from the baseline to the current total. Example: baseline 100, total
    /// 150; after five ticks (0.1 s) it shows 100 + 50 * 0.1 / 0.5 = 110, and from 0.5 s on it
    /// shows 150. The repeating invoke is not cancelled here, so it keeps writing the final total
    /// each tick until refresCoin cancels it.
    /// </summary>
    void tangCoinRefres()
    {
        countTimeCoinR += 0.02f;

        int countCoinRefresh = (int)((ConfigGame.getCoin() - coinOldTrcRefres) * countTimeCoinR / maxCountCoinR);

        if (countTimeCoinR >= maxCountCoinR)
        {
            txtCountCoin.text = ConfigGame.getCoin() + "";
        }
        else
        {
            txtCountCoin.text = (coinOldTrcRefres + countCoinRefresh) + "";
        }
    }

    /// <summary>
    /// Same formula as tangCoinRefres with a negative difference; the int cast truncates toward
    /// zero. Example: baseline 150, total 100, at 0.1 s shows 150 + (-10) = 140.
    /// </summary>
    void giamCoinRefres()
    {
        countTimeCoinR += 0.02f;

        int countCoinRefresh = (int)((ConfigGame.getCoin() - coinOldTrcRefres) * countTimeCoinR / maxCountCoinR);

        if (countTimeCoinR >= maxCountCoinR)
        {
            txtCountCoin.text = ConfigGame.getCoin() + "";
        }
        else
        {
            txtCountCoin.text = (coinOldTrcRefres + countCoinRefresh) + "";
        }
    }
    // Update is called once per frame
    void Update()
    {
        // controlPlayer is swapped by useVehicle and destroyVehicle, so it is re-read every frame.
        if (controlPlayer != null)
        {
            if (indexTypeCamp == ControlModeGame.Mode_Battlefield)
            {
                updateCheDSoChay();

                if (listEnemyInMap.Count > 0)
                {
                    // Start threshold: an enemy 1300 or more units away in x is never picked, and
                    // if none is closer the previous pick is kept rather than cleared.
                    float minKC = 1300f;

                    foreach (Transform enemyT in listEnemyInMap)
                    {
                        float kc = Mathf.Abs(targetEndDeffect.position.x - enemyT.position.x);

                        if (kc < minKC)
                        {
                            minKC = kc;
                            enemyGanMucTieuNhat = enemyT;
                        }
                    }
                }
                else
                {
                    enemyGanMucTieuNhat = null;
                }
            }
        }

        // Pause input comes through CFInput and is ignored once the player is dead.
        if (CFInput.GetButtonDown("Pause"))
        {
            if (!isPlayerDie)
            {
                pauseGamePlay();
            }
        }

        // HUD root follows the camera in x and y but keeps its own z; the warning line follows
        // only x so its chosen height survives.
        uiInGame.position = new Vector3(CameraShake.Instance.camTransform.position.x, CameraShake.Instance.camTransform.position.y, uiInGame.position.z);
        duongCanhbao.position = new Vector3(CameraShake.Instance.camTransform.position.x, duongCanhbao.position.y, duongCanhbao.position.z);
    }

    void FixedUpdate()
    {
        // Runs in the physics step so the clamp is applied after physics has moved the enemies.
        updateLaiToaDoQuaiNeuVuotNgoai();
    }

    public void pauseGamePlay()
    {
        // timeScale 0 also halts the scaled-time Invoke timers and WaitForSeconds coroutines used
        // here; touch input is hidden so the joystick cannot act while paused.
        Time.timeScale = 0;
        popupPause.gameObject.SetActive(true);

        touchCtr.gameObject.SetActive(false);
    }

    public void resumeGameplay()
    {
        // Undoes pauseGamePlay: time runs again, the popup hides and touch input returns.
        Time.timeScale = 1;
        popupPause.gameObject.SetActive(false);

        touchCtr.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hero ids 1 to 14 load Player/P{id}; any other id falls back to P1, while the avatar sprite
    /// is still set from the raw id. The hero is parented under this object rather than
    /// parentGamePlay, at local position (168, 168, 168).
    /// </summary>
    void createPlayer()
    {
        GameObject player = null;

        spriteAvatarInfo.SetSprite("" + ConfigGame.getCurrentHeroId());
        switch (ConfigGame.getCurrentHeroId())
        {
            case 1:
                player = Instantiate(Resources.Load("Player/P1")) as GameObject;
                break;

            case 2:
                player = Instantiate(Resources.Load("Player/P2")) as GameObject;
                break;

            case 3:
                player = Instantiate(Resources.Load("Player/P3")) as GameObject;
                break;

            case 4:
                player = Instantiate(Resources.Load("Player/P4")) as GameObject;
                break;

            case 5:
                player = Instantiate(Resources.Load("Player/P5")) as GameObject;
                break;

            case 6:
                player = Instantiate(Resources.Load("Player/P6")) as GameObject;
                break;

            case 7:
                player = Instantiate(Resources.Load("Player/P7")) as GameObject;
                break;

            case 8:
                player = Instantiate(Resources.Load("Player/P8")) as GameObject;
                break;

            case 9:
                player = Instantiate(Resources.Load("Player/P9")) as GameObject;
                break;

            case 10:
                player = Instantiate(Resources.Load("Player/P10")) as GameObject;
                break;

            case 11:
                player = Instantiate(Resources.Load("Player/P11")) as GameObject;
                break;

            case 12:
                player = Instantiate(Resources.Load("Player/P12")) as GameObject;
                break;

            case 13:
                player = Instantiate(Resources.Load("Player/P13")) as GameObject;
                break;

            case 14:
                player = Instantiate(Resources.Load("Player/P14")) as GameObject;
                break;

            default:
                player = Instantiate(Resources.Load("Player/P1")) as GameObject;
                break;
        }

        controlPlayer = player.GetComponent<ControlPlayer>();
        controlPlayer.transform.parent = this.transform;
        controlPlayer.transform.localPosition = new Vector3(168f, 168f, 168f);
    }

    /// <summary>
    /// Spawns an AI helper that follows whatever targetEndDeffect holds at this moment, placed 50
    /// units left of the camera's x.
    /// </summary>
    public void setupAiHelper()
    {
        GameObject player = Instantiate(Resources.Load("Ai/AI1")) as GameObject;

        AiControlPlayer ctr = player.GetComponent<AiControlPlayer>();
        ctr.transform.parent = this.transform;

        ctr.targetFollwer = targetEndDeffect;

        ctr.transform.localPosition = new Vector3(CameraShake.Instance.camTransform.position.x - 50f, (ctr.transform.localPosition.y), ctr.transform.localPosition.y);
    }

    /// <summary>
    /// Stats of the gun most recently equipped through createGunPlayer.
    /// </summary>
    public DataCurrentGunUtils dataGun;

    /// <summary>
    /// indexGun 1 and 2 pick the first and second option slots; any other value, including the 0
    /// passed from Start, uses the selected gun.
    /// </summary>
    public void createGunPlayer(int indexGun)
    {
        if (indexGun == 1)
        {
            dataGun = ConfigGame.getCurrentGunWithId(ConfigGame.getCurrentGunIdOptionFirst());
        }
        else if (indexGun == 2)
        {
            dataGun = ConfigGame.getCurrentGunWithId(ConfigGame.getCurrentGunIdOptionSecond());
        }
        else
        {
            dataGun = ConfigGame.getCurrentGunIdSelect();
        }

        // Damage is truncated to int. The delay is the reciprocal of speed, so speed 4 gives 0.25
        // s between shots; speed 0 gives float infinity, not an exception.
        controlPlayer.indexDamSung = (int)dataGun.damage;
        controlPlayer.timeDelayAttackSung = 1f / dataGun.speed;

        // Knockback is reset before the switch so that only the Shotgun case below leaves a
        // non-zero push; without this a previous gun's values would carry over.
        controlPlayer.colliderBulletGun.GetComponent<MotaVatThe>().timeLucDay = 0;
        controlPlayer.colliderBulletGun.GetComponent<MotaVatThe>().lucDayLai = new Vector2(0, 0);

        // Cleared here so that only case 9 turns the laser on.
        controlPlayer.isLaser = false;

        switch (dataGun.id)
        {
            case 1:
                {
                    controlPlayer.setupGun("Basic_gun");
                }
                break;

            case 2:
                {
                    controlPlayer.setupGun("Shotgun");
                    controlPlayer.colliderBulletGun.GetComponent<MotaVatThe>().timeLucDay = 0.1f;
                    controlPlayer.colliderBulletGun.GetComponent<MotaVatThe>().lucDayLai = new Vector2(60, 0);
                }
                break;

            case 3:
                {
                    controlPlayer.setupGun("P90");
                }
                break;

            case 4:
                {
                    controlPlayer.setupGun("PPsh_41");
                }
                break;

            case 5:
                {
                    controlPlayer.setupGun("AK-47");
                }
                break;

            case 6:
                {
                    controlPlayer.setupGun("M4A1");
                }
                break;

            case 7:
                {
                    controlPlayer.setupGun("Desert_Scout");
                }
                break;

            case 8:
                {
                    controlPlayer.setupGun("Sniper_rifle");
                }
                break;

            case 9:
                {
                    controlPlayer.isLaser = true;
                    // Overrides the speed-based delay set above with a fixed 0.3 s for this gun.
                    controlPlayer.timeDelayAttackSung = 0.3f;
                    controlPlayer.setupGun("Lasergun");
                }
                break;

            case 10:
                {
                    controlPlayer.setupGun("M249");
                }
                break;

            case 11:
                {
                    controlPlayer.setupGun("Grenade_launcher");
                }
                break;

            case 12:
                {
                    controlPlayer.setupGun("Flamethrower");
                }
                break;

            case 13:
                {
                    controlPlayer.setupGun("Rocket");
                }
                break;

            default:
                {
                    controlPlayer.setupGun("Basic_gun");
                }
                break;
        }

        // Called after setupGun so the gun shown matches the one just set.
        controlPlayer.helpSpine.showSung();
    }

    /// <summary>
    /// Both set in createMap; indexTypeCamp is compared with the ControlModeGame.Mode_ constants
    /// throughout.
    /// </summary>
    public int indexMap;
    public int indexTypeCamp;

    DataCampaignUtils dataMap;

    /// <summary>
    /// The endless flag takes priority over typeCampaign. Maps 1 to 4 load their own background and
    /// any other index uses the first.
    /// </summary>
    void createMap()
    {
        dataMap = ConfigGame.getDataCampaignUtils();

        indexMap = ConfigGame.levelMap;

        if (ConfigGame.isEndlessMode)
        {
            indexTypeCamp = ControlModeGame.Mode_EndLess;
        }
        else
        {
            indexTypeCamp = ConfigGame.typeCampaign;
        }

        GameObject bg = null;

        switch (indexMap)
        {
            case 1:
                bg = Instantiate(Resources.Load("Background/MainBg1")) as GameObject;
                break;

            case 2:
                bg = Instantiate(Resources.Load("Background/MainBg2")) as GameObject;
                break;

            case 3:
                bg = Instantiate(Resources.Load("Background/MainBg3")) as GameObject;
                break;

            case 4:
                bg = Instantiate(Resources.Load("Background/MainBg4")) as GameObject;
                break;

            default:
                bg = Instantiate(Resources.Load("Background/MainBg1")) as GameObject;
                break;
        }

        bg.transform.parent = parentGamePlay;
        bg.transform.localPosition = new Vector3(0f, 0f, 700);

        // Runs after dataMap and indexTypeCamp are set, because the HUD setup reads both.
        createUIInfoGame();

        setMusicBgInMap();
    }

    /// <summary>
    /// Mirrors the background choice: maps 1 to 4 each have a track and any other index plays the
    /// first.
    /// </summary>
    void setMusicBgInMap()
    {
        switch (indexMap)
        {
            case 1:
                SoundManager.Instance.musicMap1();
                break;

            case 2:
                SoundManager.Instance.musicMap2();
                break;

            case 3:
                SoundManager.Instance.musicMap3();
                break;

            case 4:
                SoundManager.Instance.musicMap4();
                break;

            default:
                SoundManager.Instance.musicMap1();
                break;
        }
    }

    public GameObject iconCountE;
    public GameObject iconCountTime;
    public GameObject iconDuongDi;
    public GameObject iconWave;

    public tk2dTextMesh txtCountE;
    public tk2dTextMesh txtCountTime;
    public tk2dTextMesh txtCountCoin;
    public tk2dTextMesh txtWave;

    public tk2dTextMesh txtQDChay;

    /// <summary>
    /// Each mode shows one HUD icon and writes a camera range into ConfigGameplayer, where
    /// endMoveRight is always xMaxCamera + 1280 and the left edges are 0. An unknown mode changes
    /// nothing.
    /// </summary>
    void createUIInfoGame()
    {
        switch (indexTypeCamp)
        {
            case ControlModeGame.Mode_Exterminate:
                iconCountE.SetActive(true);
                iconCountTime.SetActive(false);
                iconDuongDi.SetActive(false);
                iconWave.SetActive(false);

                countENow = 0;
                // Kill target comes from the campaign data; checkEndExterminate counts toward it.
                maxECount = dataMap.infoDetailCampaign.killExtermenate;

                txtCountE.text = "0/" + maxECount;

                ConfigGameplayer.xMaxCamera = 10000;
                ConfigGameplayer.xMinCamera = 0;
                ConfigGameplayer.endMoveRight = ConfigGameplayer.xMaxCamera + 1280;
                ConfigGameplayer.endMoveLeft = 0;

                break;

            case ControlModeGame.Mode_Survival:
                iconCountE.SetActive(false);
                iconCountTime.SetActive(true);
                iconDuongDi.SetActive(false);
                iconWave.SetActive(false);

                // Survival time is doubled and then ticked once immediately through
                // checkEndDeffect, so with timeSurvival 30 the clock starts at 60 and shows 00:59
                // at once; checkEndSurvival takes over each second after that.
                countTimeNow = dataMap.infoDetailCampaign.timeSurvival * 2;

                checkEndDeffect();

                InvokeRepeating("checkEndSurvival", 1, 1);

                ConfigGameplayer.xMaxCamera = 2000;
                ConfigGameplayer.xMinCamera = 0;
                ConfigGameplayer.endMoveRight = ConfigGameplayer.xMaxCamera + 1280;
                ConfigGameplayer.endMoveLeft = 0;
                break;

            case ControlModeGame.Mode_Defense:
                {
                    iconCountE.SetActive(false);
                    iconCountTime.SetActive(true);
                    iconDuongDi.SetActive(false);
                    iconWave.SetActive(false);

                    // Same pattern as Survival, driven by waveInDefense doubled, with
                    // checkEndDeffect as the repeating timer.
                    countTimeNow = dataMap.infoDetailCampaign.waveInDefense * 2;
                    checkEndDeffect();

                    InvokeRepeating("checkEndDeffect", 1, 1);

                    // The VCDeffent prefab must have at least three children, since GetChild
                    // throws for an index out of range.
                    GameObject vcDeffence = Instantiate(Resources.Load("VatCan/VCDeffent")) as GameObject;
                    vcDeffence.transform.parent = MainGamePlay.Instance.parentGamePlay;

                    listVcDefence.Add(vcDeffence.transform.GetChild(0));
                    listVcDefence.Add(vcDeffence.transform.GetChild(1));
                    listVcDefence.Add(vcDeffence.transform.GetChild(2));

                    ConfigGameplayer.xMaxCamera = 10;
                    ConfigGameplayer.xMinCamera = 0;
                    ConfigGameplayer.endMoveRight = ConfigGameplayer.xMaxCamera + 1280;
                    ConfigGameplayer.endMoveLeft = 0;

                    GameObject ctrGirl = Instantiate(Resources.Load("Ai/AiGirl")) as GameObject;
                    ctrGirl.transform.parent = MainGamePlay.Instance.parentGamePlay;

                    ctrGirl.GetComponent<ControlGirlDeffect>().startCreateGirl(ctrGirl.transform.position.x, ctrGirl.transform.position.y);

                    // In Defense and Battlefield the spawned girl becomes targetEndDeffect, which
                    // the nearest-enemy search, the aircraft placement and the help text all use.
                    targetEndDeffect = ctrGirl.transform;
                }
                break;

            case ControlModeGame.Mode_Battlefield:
                {
                    iconCountE.SetActive(false);
                    iconCountTime.SetActive(false);
                    iconDuongDi.SetActive(true);
                    iconWave.SetActive(false);

                    // Battlefield length is 15 plus timeFinishMap, 100 x-units per step plus 600.
                    // Example: timeFinishMap 5 gives 20, xMaxCamera 2600 and endMoveRight 3880.
                    countQDChay = 15 + dataMap.infoDetailCampaign.timeFinishMap;
                    maxCountQDChay = countQDChay;

                    txtQDChay.text = "" + countQDChay;

                    ConfigGameplayer.xMaxCamera = countQDChay * 100 + 600;
                    ConfigGameplayer.xMinCamera = 0;
                    ConfigGameplayer.endMoveRight = ConfigGameplayer.xMaxCamera + 1280;
                    ConfigGameplayer.endMoveLeft = 0;

                    GameObject ctrGirl = Instantiate(Resources.Load("Ai/AiGirl")) as GameObject;
                    ctrGirl.transform.parent = MainGamePlay.Instance.parentGamePlay;

                    ctrGirl.GetComponent<ControlGirlDeffect>().startCreateGirl(ctrGirl.transform.position.x, ctrGirl.transform.position.y);

                    targetEndDeffect = ctrGirl.transform;

                    ctrGirl.GetComponent<ControlGirlDeffect>().controlMoveGirlRun();
                }
                break;

            case ControlModeGame.Mode_EndLess:
                {
                    iconCountE.SetActive(false);
                    iconCountTime.SetActive(true);
                    iconDuongDi.SetActive(false);
                    iconWave.SetActive(false);

                    countTimeEndles = 0;

                    // Endless counts up from zero, so the first immediate call already shows
                    // 00:01.
                    checkEndLessTime();

                    InvokeRepeating("checkEndLessTime", 1, 1);


                    ConfigGameplayer.xMaxCamera = 3000;
                    ConfigGameplayer.xMinCamera = 0;
                    ConfigGameplayer.endMoveRight = ConfigGameplayer.xMaxCamera + 1280;
                    ConfigGameplayer.endMoveLeft = 0;
                }
                break;

            default:
                break;
        }
    }

    int countTimeEndles;

    /// <summary>
    /// Formats the elapsed seconds as zero-padded mm:ss, e.g. 125 becomes 02:05; past 99 minutes
    /// the minutes take three digits. While dead the count freezes, but the invoke keeps running
    /// until setEndEndLesMode.
    /// </summary>
    void checkEndLessTime()
    {
        if (!isPlayerDie)
        {
            countTimeEndles++;

            int mTimeEnd = countTimeEndles / 60;
            int sTimeEnd = countTimeEndles % 60;

            string mTime;
            if (mTimeEnd < 10)
            {
                mTime = "0" + mTimeEnd;
            }
            else
            {
                mTime = "" + mTimeEnd;
            }

            string sTime;
            if (sTimeEnd < 10)
            {
                sTime = "0" + sTimeEnd;
            }
            else
            {
                sTime = "" + sTimeEnd;
            }

            txtCountTime.text = mTime + ":" + sTime;
        }
    }

    /// <summary>
    /// Stops the endless clock; countTimeEndles keeps its value for setPopupKQ.
    /// </summary>
    public void setEndEndLesMode()
    {
        CancelInvoke("checkEndLessTime");
    }

    int countENow;
    int maxECount;
    /// <summary>
    /// Each call counts one kill toward maxECount. isEndExterminate latches after the target, so
    /// with maxECount 20 the 20th call triggers setupMayBayDon and later calls do nothing.
    /// </summary>
    public void checkEndExterminate()
    {
        if (!isEndExterminate)
        {
            if (!isPlayerDie)
            {
                ++countENow;

                txtCountE.text = (countENow) + "/" + maxECount;

                if (countENow >= maxECount)
                {
                    setupMayBayDon();
                    isEndExterminate = true;
                }
            }
        }
    }

    int countQDChay;
    int maxCountQDChay;
    bool isEndExterminate;

    int countTimeNow;
    /// <summary>
    /// Help items already dropped in Battlefield mode; compared against the distance in
    /// updateCheDSoChay.
    /// </summary>
    int countBoDam = 0;
    /// <summary>
    /// Counts down one second per call; at zero or below it cancels itself and calls setupMayBayDon
    /// once. While dead the clock freezes without cancelling.
    /// </summary>
    void checkEndSurvival()
    {
        if (!isPlayerDie)
        {
            countTimeNow--;

            int mTimeEnd = countTimeNow / 60;
            int sTimeEnd = countTimeNow % 60;

            string mTime;
            if (mTimeEnd < 10)
            {
                mTime = "0" + mTimeEnd;
            }
            else
            {
                mTime = "" + mTimeEnd;
            }

            string sTime;
            if (sTimeEnd < 10)
            {
                sTime = "0" + sTimeEnd;
            }
            else
            {
                sTime = "" + sTimeEnd;
            }

            txtCountTime.text = mTime + ":" + sTime;

            if (countTimeNow <= 0)
            {
                CancelInvoke("checkEndSurvival");
                setupMayBayDon();
            }
        }
    }

    /// <summary>
    /// Stops the Survival countdown without any other effect.
    /// </summary>
    public void modeDeffenceSurvival()
    {
        CancelInvoke("checkEndSurvival");
    }
    /// <summary>
    /// Defense countdown, also used for the first Survival tick; on reaching zero it cancels only
    /// its own invoke, then calls setupMayBayDon.
    /// </summary>
    void checkEndDeffect()
    {
        if (!isPlayerDie)
        {
            countTimeNow--;

            int mTimeEnd = countTimeNow / 60;
            int sTimeEnd = countTimeNow % 60;

            string mTime;
            if (mTimeEnd < 10)
            {
                mTime = "0" + mTimeEnd;
            }
            else
            {
                mTime = "" + mTimeEnd;
            }

            string sTime;
            if (sTimeEnd < 10)
            {
                sTime = "0" + sTimeEnd;
            }
            else
            {
                sTime = "" + sTimeEnd;
            }

            txtCountTime.text = mTime + ":" + sTime;

            if (countTimeNow <= 0)
            {
                CancelInvoke("checkEndDeffect");

                setupMayBayDon();
            }
        }
    }

    /// <summary>
    /// Stops the Defense countdown so setupMayBayDon cannot fire after this.
    /// </summary>
    public void girlDieDeffent()
    {
        CancelInvoke("checkEndDeffect");
    }

    public void phaHuyVcDefent()
    {
    }

    /// <summary>
    /// Defense failure: stops the timer, greys the camera, disables the player's body collider and
    /// hides touch input. SendMessage with default options logs an error if no component on the
    /// player handles setIdelPlayerLen.
    /// </summary>
    public void modeDeffenceThatBai()
    {
        girlDieDeffent();

        CameraShake.Instance.turnOnGrayEffect();

        controlPlayer.bodyCollider.gameObject.SetActive(false);
        controlPlayer.SendMessage("setIdelPlayerLen");

        touchCtr.gameObject.SetActive(false);
    }

    bool isEndCountDownChay;
    /// <summary>
    /// Distance is the girl's x divided by 100, with the int cast applied to x before the division.
    /// Example: x 1750 gives bd 17, and 17 / 17 = 1 &gt; 0 drops one help item at 17 * 100 + 1200 =
    /// 2900. At most one item drops per frame, so a jump of several 17-step blocks is caught up
    /// over later frames.
    /// </summary>
    void updateCheDSoChay()
    {
        if (!isEndCountDownChay)
        {
            if (!isPlayerDie)
            {
                if (indexTypeCamp == ControlModeGame.Mode_Battlefield)
                {
                    int bd = (int)targetEndDeffect.transform.position.x / 100;

                    countQDChay = maxCountQDChay - bd;

                    if ((bd / 17) > countBoDam)
                    {
                        countBoDam++;
                        GameObject itemHelp = Instantiate(Resources.Load("Item/itemHelp")) as GameObject;
                        itemHelp.transform.parent = MainGamePlay.Instance.parentGamePlay;
                        itemHelp.transform.localPosition = new Vector3(bd * 100 + 1200, 250, 250);
                    }

                    // Clamps the display at 0 and latches isEndCountDownChay, so the girl is
                    // stopped and setupMayBayDon is called only once.
                    if (countQDChay <= 0)
                    {
                        countQDChay = 0;
                        isEndCountDownChay = true;

                        targetEndDeffect.GetComponent<ControlGirlDeffect>().stopMoveEndMisstion();
                        setupMayBayDon();
                    }

                    txtQDChay.text = "" + countQDChay;
                }
            }
        }
    }

    public Transform dauThanhMau;
    public Transform cuoiThanhMau;
    public tk2dSlicedSprite thanThanhMau;

    /// <summary>
    /// Negative hp clamps to 0 and hides all three bar parts; nothing here shows them again. Width
    /// is 319 times the hp ratio, truncated: 75 of 100 gives 239. The end cap sits 2 units inside
    /// the body's right edge.
    /// </summary>
    public void tinhUIMau(int mau, int maxMau)
    {
        if (mau < 0)
        {
            mau = 0;

            dauThanhMau.gameObject.SetActive(false);
            cuoiThanhMau.gameObject.SetActive(false);
            thanThanhMau.gameObject.SetActive(false);
        }

        int wThanhMau = (int)((float)maxWThanhMau * mau / maxMau);

        thanThanhMau.dimensions = new Vector2(wThanhMau, thanThanhMau.dimensions.y);

        cuoiThanhMau.position = new Vector3(thanThanhMau.transform.position.x + wThanhMau - 2, cuoiThanhMau.position.y, cuoiThanhMau.position.z);
    }

    public void setupModeDefence()
    {

    }

    /// <summary>
    /// Win shortcut using the current player's hp and the kill count.
    /// </summary>
    public void setPopupKQ()
    {
        setPopupKQ(controlPlayer.motaChinhMinh.hp, controlPlayer.motaChinhMinh.maxHp, countKillEnemy, true);
    }

    /// <summary>
    /// Rewards and campaign completion apply only on a win, but items are saved, endless minutes
    /// recorded (125 s counts as 2) and ConfigGame.Save called on every result.
    /// </summary>
    public void setPopupKQ(int hp, int maxHp, int soLuongKill, bool isWin)
    {
        SoundManager.Instance.audioMusic.Stop();

        popupKetQua.setKq(hp, maxHp, soLuongKill, isWin);
        popupKetQua.gameObject.SetActive(true);

        if (isWin)
        {
            ConfigGame.tangCoin(popupKetQua.soTienHoanThanh);
            ConfigGame.tangGem(ConfigGame.getDataCampaignUtils().infoDetailCampaign.gemReward);

            ConfigGame.setFinishCampaign(dataMap.type);
        }

        ControlItemInGame.Instance.saveDataItemInMap();

        if (indexTypeCamp == ControlModeGame.Mode_EndLess)
        {
            int mTimeEnd = countTimeEndles / 60;
            ConfigGame.setSoPhutChoiDuocTrongEndLessMode(mTimeEnd);
        }

        ConfigGame.Save();
    }

    /// <summary>
    /// Latch so the doubled reward is granted at most once per scene instance, however often
    /// rewardX2Succ is called.
    /// </summary>
    int countX2Reward;
    public void rewardX2Succ()
    {
        if (countX2Reward == 0)
        {
            countX2Reward++;

            ConfigGame.tangCoin(popupKetQua.soTienHoanThanh);
            ConfigGame.tangGem(ConfigGame.getDataCampaignUtils().infoDetailCampaign.gemReward);
        }
    }
    public int countKillEnemy;
    public void countKillEnemyGame()
    {
        countKillEnemy++;
    }

    /// <summary>
    /// Acts only when no tutorial is open, then saves items, stops music and loads MapScreen; the
    /// fail variant below does exactly the same.
    /// </summary>
    void clickTapToContinues()
    {
        if (ControlTurtoGamePlay.Instance == null || !ControlTurtoGamePlay.Instance.gameObject.activeSelf)
        {
            ControlItemInGame.Instance.saveDataItemInMap();

            exitGamePlay();
            LockScene.Instance.LoadLevel("MapScreen");
            ConfigGame.setFinishTutorInGame();
        }
    }

    void clickTapToContinuesFail()
    {
        if (ControlTurtoGamePlay.Instance == null || !ControlTurtoGamePlay.Instance.gameObject.activeSelf)
        {
            ControlItemInGame.Instance.saveDataItemInMap();

            exitGamePlay();
            LockScene.Instance.LoadLevel("MapScreen");
            ConfigGame.setFinishTutorInGame();
        }
    }

    /// <summary>
    /// Called every timeXHSpecial seconds; needs at least 31 kills before an event starts.
    /// </summary>
    public void xhSpecialInMap()
    {
        if (countKillEnemy > 30)
        {
            StartCoroutine("activeSpecial");
        }
    }

    IEnumerator activeSpecial()
    {
        SoundManager.Instance.danger();

        // Random.Range with floats can return either bound, so the height stays at least 200
        // inside the top and bottom movement limits.
        float yxh = UnityEngine.Random.Range(ConfigGameplayer.endMoveBot + 200, ConfigGameplayer.endMoveTop - 200);

        duongCanhbao.transform.localPosition = new Vector3(duongCanhbao.transform.localPosition.x, yxh, duongCanhbao.transform.localPosition.z);

        duongCanhbao.gameObject.SetActive(true);

        // Three seconds of scaled time, so a pause lengthens the warning.
        yield return new WaitForSeconds(3f);

        duongCanhbao.gameObject.SetActive(false);

        callSpecialInMap(yxh);
    }

    /// <summary>
    /// Each map has its own prefab, with an unknown map using the first. It spawns 200 units past
    /// the camera's right edge at the warned height, with z set equal to that height.
    /// </summary>
    void callSpecialInMap(float yXh)
    {
        GameObject speci = null;
        switch (indexMap)
        {
            case 1:
                {
                    speci = Instantiate(Resources.Load("Special/special1")) as GameObject;
                }
                break;

            case 2:
                {
                    speci = Instantiate(Resources.Load("Special/special2")) as GameObject;
                }
                break;

            case 3:
                {
                    speci = Instantiate(Resources.Load("Special/special3")) as GameObject;
                }
                break;

            case 4:
                {
                    speci = Instantiate(Resources.Load("Special/special4")) as GameObject;
                }
                break;

            default:
                {
                    speci = Instantiate(Resources.Load("Special/special1")) as GameObject;
                }
                break;
        }

        speci.transform.parent = MainGamePlay.Instance.parentGamePlay;

        speci.transform.localPosition = new Vector3(CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera + 200, yXh, yXh);
    }

    /// <summary>
    /// Holds the on-foot player while a vehicle is active; null otherwise.
    /// </summary>
    public ControlPlayer playerOldVehicle;

    /// <summary>
    /// Types 1 and 2 pick melee and ranged robots, any other value melee. Expects no vehicle to be
    /// active, since playerOldVehicle is overwritten with whatever controlPlayer is now. The
    /// on-foot player is hidden, the vehicle takes its position and every enemy retargets it.
    /// </summary>
    public void useVehicle(int typeRobot)
    {
        GameObject vehicel = null;
        switch (typeRobot)
        {
            case 1:
                {
                    vehicel = Instantiate(Resources.Load("ControlRobot/RobotMele")) as GameObject;
                }
                break;

            case 2:
                {
                    vehicel = Instantiate(Resources.Load("ControlRobot/RobotRange")) as GameObject;
                }
                break;

            default:
                {
                    vehicel = Instantiate(Resources.Load("ControlRobot/RobotMele")) as GameObject;
                }
                break;
        }

        playerOldVehicle = controlPlayer;
        playerOldVehicle.gameObject.SetActive(false);

        controlPlayer = vehicel.GetComponent<ControlPlayer>();
        controlPlayer.transform.parent = MainGamePlay.Instance.parentGamePlay;
        controlPlayer.transform.position = new Vector3(playerOldVehicle.transform.position.x, playerOldVehicle.transform.position.y, playerOldVehicle.transform.position.z);

        if (controlPlayer.bulletLares != null)
        {
            // Resets a laser effect the vehicle prefab may carry.
            controlPlayer.bulletLares.GetComponent<LazeEffect>().isActive = false;
            controlPlayer.bulletLares.GetComponent<LazeEffect>().isChangeLaze = false;
        }

        foreach (Transform enemyT in listEnemyInMap)
        {
            AbstractEnemy enemyGc = enemyT.GetComponent<AbstractEnemy>();
            enemyGc.setTargetAttack(controlPlayer.transform);
        }
    }

    /// <summary>
    /// Moves the stored player to the vehicle's position and makes it controlPlayer again; the
    /// vehicle object itself is not destroyed here. Enemies chase the player again except in
    /// Battlefield and Defense, where their target is cleared to null.
    /// </summary>
    public void destroyVehicle()
    {
        playerOldVehicle.transform.position = new Vector3(controlPlayer.transform.position.x, controlPlayer.transform.position.y, controlPlayer.transform.position.z);

        controlPlayer = playerOldVehicle;


        playerOldVehicle = null;
        controlPlayer.gameObject.SetActive(true);
        controlPlayer.isActiveHit = true;

        if (indexTypeCamp != ControlModeGame.Mode_Battlefield && indexTypeCamp != ControlModeGame.Mode_Defense)
        {
            foreach (Transform enemyT in listEnemyInMap)
            {
                AbstractEnemy enemyGc = enemyT.GetComponent<AbstractEnemy>();
                enemyGc.setTargetAttack(controlPlayer.transform);
            }
        }
        else
        {
            foreach (Transform enemyT in listEnemyInMap)
            {
                enemyT.GetComponent<AbstractEnemy>().setTargetAttack(null);
            }
        }

        controlPlayer.resetAttack();
    }

    public void exitGamePlay()
    {
        SoundManager.Instance.audioMusic.Stop();
    }

    /// <summary>
    /// Spawns the aircraft at the player, or at targetEndDeffect in Defense and Battlefield, and
    /// shrinks the movement limits to the current camera view. Battlefield centres a window of the
    /// camera width plus 100 on each side on the girl: girl x 3000 with wCamera 1280 gives 1620 to
    /// 4380. The default branch sets no aircraft position.
    /// </summary>
    public void setupMayBayDon()
    {
        GameObject player = Instantiate(Resources.Load("Ai/mayBayDon")) as GameObject;
        ControlMayBay ctr = player.GetComponent<ControlMayBay>();
        ctr.transform.parent = MainGamePlay.Instance.parentGamePlay;

        switch (MainGamePlay.Instance.indexTypeCamp)
        {
            case ControlModeGame.Mode_Exterminate:
                ctr.setupToaDoMayBay(controlPlayer.transform.position.x, controlPlayer.transform.position.y);
                ConfigGameplayer.endMoveRight = CameraShake.Instance.transform.position.x + ConfigGameplayer.wCamera;
                ConfigGameplayer.endMoveLeft = CameraShake.Instance.transform.position.x;
                break;

            case ControlModeGame.Mode_Survival:
                ctr.setupToaDoMayBay(controlPlayer.transform.position.x, controlPlayer.transform.position.y);
                ConfigGameplayer.endMoveRight = CameraShake.Instance.transform.position.x + ConfigGameplayer.wCamera;
                ConfigGameplayer.endMoveLeft = CameraShake.Instance.transform.position.x;
                break;

            case ControlModeGame.Mode_Defense:
                ctr.setupToaDoMayBay(targetEndDeffect.position.x, targetEndDeffect.position.y);
                ConfigGameplayer.endMoveRight = CameraShake.Instance.transform.position.x + ConfigGameplayer.wCamera;
                ConfigGameplayer.endMoveLeft = CameraShake.Instance.transform.position.x;
                break;

            case ControlModeGame.Mode_Battlefield:
                ctr.setupToaDoMayBay(targetEndDeffect.position.x, targetEndDeffect.position.y);
                ConfigGameplayer.endMoveRight = targetEndDeffect.position.x + ConfigGameplayer.wCamera + 100;
                ConfigGameplayer.endMoveLeft = targetEndDeffect.position.x - ConfigGameplayer.wCamera - 100;
                break;

            default:
                {
                    ConfigGameplayer.endMoveRight = CameraShake.Instance.transform.position.x + ConfigGameplayer.wCamera;
                    ConfigGameplayer.endMoveLeft = CameraShake.Instance.transform.position.x;
                }
                break;
        }

        // Camera limits follow the new movement limits; in the Battlefield example xMaxCamera
        // becomes 3100 and xMinCamera 1620.
        ConfigGameplayer.xMaxCamera = ConfigGameplayer.endMoveRight - 1280;
        ConfigGameplayer.xMinCamera = ConfigGameplayer.endMoveLeft;
    }

    /// <summary>
    /// Takes a coin effect from the pool or loads one, and puts it above the enemy by its
    /// heightVatThe and 0.1 nearer in z. The baseline is set to the stored total before adding, so
    /// a running animation restarts from the stored total rather than the number on screen.
    /// Example: 200 coins and a kill worth 5 animate from 200 to 205.
    /// </summary>
    public void showCoinKillEnemy(int indexCoinKill, Transform trEnemy)
    {
        GameObject coin = null;

        if (listCoinT.Count > 0)
        {
            coin = listCoinT[0];
            listCoinT.RemoveAt(0);
        }
        else
        {
            coin = Instantiate(Resources.Load("Item/congCoinEnemy")) as GameObject;
        }

        coin.SetActive(true);

        CongCoinEnemy ctrCoin = coin.GetComponent<CongCoinEnemy>();

        ctrCoin.transform.parent = parentGamePlay;

        coin.transform.position = new Vector3(trEnemy.position.x, trEnemy.position.y + trEnemy.GetComponent<MotaVatThe>().heightVatThe, trEnemy.position.z - 0.1f);

        ctrCoin.setIndexCoin(indexCoinKill);

        coinOldTrcRefres = ConfigGame.getCoin();
        ConfigGame.tangCoin(indexCoinKill);
        refresCoin();
    }

    /// <summary>
    /// Keeps each enemy's x within 80 units beyond either camera edge and leaves y and z untouched.
    /// Example: camera x 1000 and wCamera 1280 allow 920 to 2360.
    /// </summary>
    public void updateLaiToaDoQuaiNeuVuotNgoai()
    {
        foreach (Transform enemyT in listEnemyInMap)
        {
            if (enemyT.position.x < (CameraShake.Instance.camTransform.position.x - 80))
            {
                enemyT.position = new Vector3(CameraShake.Instance.camTransform.position.x - 80, enemyT.position.y, enemyT.position.z);
            }
            else if (enemyT.position.x > (CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera + 80))
            {
                enemyT.position = new Vector3(CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera + 80, enemyT.position.y, enemyT.position.z);
            }
        }
    }


    //tao item trong game
    public void createItemInGame(int idItem, float x, float y)
    {
        // setupInGame receives the item id and position; placement is left to that component.
        GameObject item = Instantiate(Resources.Load("Item/itemBuff")) as GameObject;
        item.transform.parent = MainGamePlay.Instance.parentGamePlay;
        item.GetComponent<ItemCallHelp>().setupInGame(idItem, x, y);
    }

    /// <summary>
    /// Floating text spawned 0.001 in front of the given z; the miss and block texts below follow
    /// the same pattern.
    /// </summary>
    public void createX2Dam(float x, float y, float z)
    {
        GameObject txtX2Dam = Instantiate(Resources.Load("Item/txtX2Dam")) as GameObject;
        txtX2Dam.transform.parent = MainGamePlay.Instance.parentGamePlay;
        txtX2Dam.transform.position = new Vector3(x, y, z - 0.001f);
    }

    public void createMissDam(float x, float y, float z)
    {
        GameObject txtX2Dam = Instantiate(Resources.Load("Item/txtMiss")) as GameObject;
        txtX2Dam.transform.parent = MainGamePlay.Instance.parentGamePlay;
        txtX2Dam.transform.position = new Vector3(x, y, z - 0.001f);
    }

    public void createBlockRangeDam(float x, float y, float z)
    {
        GameObject txtX2Dam = Instantiate(Resources.Load("Item/txtBlock")) as GameObject;
        txtX2Dam.transform.parent = MainGamePlay.Instance.parentGamePlay;
        txtX2Dam.transform.position = new Vector3(x, y, z - 0.001f);
    }

    /// <summary>
    /// Text appears above the current controlPlayer's head, using its heightVatThe.
    /// </summary>
    public void createThieuTien()
    {
        GameObject txtThieu = Instantiate(Resources.Load("Item/txtThieuTien")) as GameObject;
        txtThieu.transform.parent = MainGamePlay.Instance.parentGamePlay;
        txtThieu.transform.position = new Vector3(controlPlayer.transform.position.x, controlPlayer.transform.position.y + controlPlayer.motaChinhMinh.heightVatThe, controlPlayer.transform.position.z - 0.001f);
    }

    /// <summary>
    /// Parented to targetEndDeffect so it moves with it; placed 150 units above, shifted 10 units
    /// right when isRight is true.
    /// </summary>
    public void createTalkHelp(bool isRight)
    {
        GameObject txtT = Instantiate(Resources.Load("Item/txtHelp")) as GameObject;
        txtT.transform.parent = targetEndDeffect;

        if (isRight)
        {
            txtT.transform.position = new Vector3(targetEndDeffect.position.x + 10, targetEndDeffect.position.y + 150, targetEndDeffect.position.z - 0.001f);
        }
        else
        {
            txtT.transform.position = new Vector3(targetEndDeffect.position.x, targetEndDeffect.position.y + 150, targetEndDeffect.position.z - 0.001f);
        }

        txtT.GetComponent<CtrTalkHelp>().setMove(isRight);
    }

    /// <summary>
    /// In Battlefield and Defense the girl is sent toward the player's trMayBay, then all enemies
    /// are killed and the explosion sequence starts.
    /// </summary>
    public void pLeoLenMB()
    {
        if (indexTypeCamp == ControlModeGame.Mode_Battlefield || indexTypeCamp == ControlModeGame.Mode_Defense)
        {
            targetEndDeffect.GetComponent<ControlGirlDeffect>().leoDayLenMayBay(controlPlayer.trMayBay);
        }

        enemyDieAll();

        StartCoroutine("setupNoEndMisstion");
    }

    /// <summary>
    /// Cancels ControlModeGame's createEnemyExterminate invoke so no more enemies spawn, shakes the
    /// camera, then places five effects 225 apart starting 112 right of the camera: x + 112, 337,
    /// 562, 787 and 1012, 0.07 s apart.
    /// </summary>
    IEnumerator setupNoEndMisstion()
    {
        ControlModeGame.Instance.CancelInvoke("createEnemyExterminate");

        CameraShake.Instance.shakeCamera(1f);

        for (int i = 0; i < 5; ++i)
        {
            GameObject effect;
            if (Instance.listEffectGunT.Count > 0)
            {
                effect = Instance.listEffectGunT[0];
                Instance.listEffectGunT.RemoveAt(0);
                effect.SetActive(true);
            }
            else
            {
                effect = Instantiate(Resources.Load("Effect/EffectGunHit")) as GameObject;
            }


            AutoHideAnim cHideAnim = effect.GetComponent<AutoHideAnim>();
            cHideAnim.transform.parent = Instance.parentGamePlay;
            cHideAnim.startAnim("danno1", CameraShake.Instance.camTransform.position.x + 112 + 225 * i, 230, 230, true);

            yield return new WaitForSeconds(0.07f);
        }
    }

    /// <summary>
    /// Walking from the end keeps the loop valid if an enemyDie handler removes its own entry from
    /// listEnemyInMap; enemies already dead are skipped.
    /// </summary>
    public void enemyDieAll()
    {
        for (int j = listEnemyInMap.Count - 1; j >= 0; j--)
        {
            AbstractEnemy ctrTarget = listEnemyInMap[j].GetComponent<AbstractEnemy>();

            if (!ctrTarget.isEnemyDie)
            {
                listEnemyInMap[j].SendMessage("enemyDie");
            }
        }
    }

    /// <summary>
    /// Restores the control button, revives the player and closes the save-me popup.
    /// </summary>
    public void getAdsRewardVideo_SaveMe()
    {
        Instance.btnControlPlayer.SetActive(true);

        controlPlayer.hoiSinhPlayer();

        popupSaveMe.gameObject.SetActive(false);
    }

    /// <summary>
    /// Spawns the bomber at the camera's x, then kills all enemies after 1.5 s of scaled time.
    /// </summary>
    public void activeCallMayBayThaBoom()
    {
        GameObject mayBayDon = Instantiate(Resources.Load("Ai/maybaythabom")) as GameObject;
        mayBayDon.transform.position = new Vector3(CameraShake.Instance.transform.position.x, 250, 350);

        Invoke("noBomItem", 1.5f);
    }

    void noBomItem()
    {
        enemyDieAll();

        StartCoroutine("setupNoMayBayThaBom");
    }

    /// <summary>
    /// Same five-effect sequence as setupNoEndMisstion, without cancelling enemy spawning.
    /// </summary>
    IEnumerator setupNoMayBayThaBom()
    {
        CameraShake.Instance.shakeCamera(1f);

        for (int i = 0; i < 5; ++i)
        {
            GameObject effect;

            if (Instance.listEffectGunT.Count > 0)
            {
                effect = Instance.listEffectGunT[0];
                Instance.listEffectGunT.RemoveAt(0);
                effect.SetActive(true);
            }
            else
            {
                effect = Instantiate(Resources.Load("Effect/EffectGunHit")) as GameObject;
            }

            AutoHideAnim cHideAnim = effect.GetComponent<AutoHideAnim>();
            cHideAnim.transform.parent = Instance.parentGamePlay;
            cHideAnim.startAnim("danno1", CameraShake.Instance.camTransform.position.x + 112 + 225 * i, 230, 230, true);

            yield return new WaitForSeconds(0.07f);
        }
    }
}
