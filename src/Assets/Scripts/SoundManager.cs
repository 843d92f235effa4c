/*
 * Plays the game's background music and one-shot sound effects through two AudioSource components,
 * and loads each clip by path from Resources on every call. One instance persists across scene
 * loads, and callers reach it through the static Instance property. Music methods check
 * ConfigGame.isMusicOn and effect methods check ConfigGame.isSoundOn before they touch their
 * source, so a call made while the setting is off leaves mute, clip and volume as they were. The
 * zombie attack, boss attack and zombie death methods each keep a flag that a delayed Invoke
 * clears. A repeat call to the same method within delayTimeSound seconds is therefore ignored.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    /// <summary>
    /// Set only in Awake, by the first object to run it. Any later copy of this component destroys
    /// its own GameObject, so this field never changes once it is set.
    /// </summary>
    private static SoundManager instance;
    /// <summary>
    /// Stays null until some object with this component has run Awake. Code that reads it from
    /// another object's Awake can therefore get null, depending on the order in which Unity wakes
    /// the objects.
    /// </summary>
    public static SoundManager Instance { get { return instance; } }

    /// <summary>
    /// Assigned in the Inspector and used for looping tracks through clip plus Play. Each music
    /// call replaces and restarts whatever track is currently playing.
    /// </summary>
    public AudioSource audioMusic;
    /// <summary>
    /// Shared by every effect through PlayOneShot, so effects overlap instead of cutting each other
    /// off. Its volume is a property of the source itself, so the value set by the latest call (0.7
    /// in resultWin, 1 elsewhere) holds until another call changes it.
    /// </summary>
    public AudioSource audioSound;

    /// <summary>
    /// Delay in seconds passed to every Invoke reset. It is the window during which a repeat call
    /// to a flagged sound returns early.
    /// </summary>
    private float delayTimeSound = 0.8f;
    private bool isMainSound;
    /// <summary>
    /// Each attack flag is true from the moment its clip plays until its matching c… callback
    /// resets it. e9AttackB belongs to bossAttack, and e4die has no flag.
    /// </summary>
    private bool e1AttackB;
    private bool e2AttackB;
    private bool e3AttackB;
    private bool e5AttackB;
    private bool e6AttackB;
    private bool e7AttackB;
    private bool e8AttackB;
    private bool e9AttackB;
    /// <summary>
    /// die1B through die5B throttle zbDie1 through zbDie5 one to one, so each death variant is
    /// limited separately.
    /// </summary>
    private bool die1B;
    private bool die2B;
    private bool die3B;
    private bool die4B;
    private bool die5B;


    /// <summary>
    /// The first instance wins. Destroy removes the whole duplicate GameObject, so any other
    /// components placed on a duplicate are removed with it.
    /// </summary>
    void Awake () {
        if (instance != null) {
            Destroy (gameObject);
        } else {
            instance = this;
            // Keeps both AudioSources alive across scene loads, so a looping track keeps playing
            // through a scene change until another music method replaces it.
            DontDestroyOnLoad (gameObject);
        }
    }

    /// <summary>
    /// Mutes rather than stops, so queued one-shots keep running silently. Every effect method sets
    /// mute back to false when sound is enabled, so this mute lasts only until the next such call.
    /// </summary>
    public void stopSound () {
        audioSound.mute = true;
    }

    /// <summary>
    /// The music methods likewise clear mute when music is enabled, so this mute holds only while
    /// none of them is called.
    /// </summary>
    public void stopMusic () {
        audioMusic.mute = true;
    }

    /// <summary>
    /// Unmutes without checking ConfigGame, so it can make effects audible even when the sound
    /// setting is off.
    /// </summary>
    public void resumeSound () {
        audioSound.mute = false;
    }

    /// <summary>
    /// Like resumeSound, this ignores the music setting and unmutes unconditionally.
    /// </summary>
    public void resumeMusic () {
        audioMusic.mute = false;
    }

    /// <summary>
    /// When music is off, it returns before unmuting, so a source muted by stopMusic stays muted.
    /// Play restarts the clip from its beginning even if the same clip is already playing. This is
    /// the only map track set to volume 0.7; the others use 0.5.
    /// </summary>
    public void musicMap1 () {
        if (!ConfigGame.isMusicOn ())
            return;
        audioMusic.mute = false;
        // Resources.Load takes a path under a Resources folder without the file extension. The "as
        // AudioClip" cast yields null if the asset is missing or is not an AudioClip.
        audioMusic.clip = Resources.Load ("Sound/Menu + map/music") as AudioClip;
        audioMusic.volume = 0.7f;
        audioMusic.loop = true;
        audioMusic.Play ();
    }
    /// <summary>
    /// Loads the same clip as musicMap1 and differs only in volume, 0.5 instead of 0.7.
    /// </summary>
    public void musicMap2 () {
        if (!ConfigGame.isMusicOn ())
            return;
        audioMusic.mute = false;
        audioMusic.clip = Resources.Load ("Sound/Menu + map/music") as AudioClip;
        audioMusic.volume = 0.5f;
        audioMusic.loop = true;
        audioMusic.Play ();
    }

    /// <summary>
    /// Identical to musicMap2 and musicMap4: same clip, volume 0.5, looping.
    /// </summary>
    public void musicMap3 () {
        if (!ConfigGame.isMusicOn ())
            return;
        audioMusic.mute = false;
        audioMusic.clip = Resources.Load ("Sound/Menu + map/music") as AudioClip;
        audioMusic.volume = 0.5f;
        audioMusic.loop = true;
        audioMusic.Play ();
    }
    public void musicMap4 () {
        if (!ConfigGame.isMusicOn ())
            return;
        audioMusic.mute = false;
        audioMusic.clip = Resources.Load ("Sound/Menu + map/music") as AudioClip;
        audioMusic.volume = 0.5f;
        audioMusic.loop = true;
        audioMusic.Play ();
    }

    /// <summary>
    /// The one music method that loads a different clip from the map tracks. Switching between menu
    /// and map therefore always swaps the clip and restarts playback.
    /// </summary>
    public void musicMenuMapShop () {
        if (!ConfigGame.isMusicOn ())
            return;
        audioMusic.mute = false;
        audioMusic.clip = Resources.Load ("Sound/Menu + map/3") as AudioClip;
        audioMusic.volume = 0.5f;
        audioMusic.loop = true;
        audioMusic.Play ();
    }
    /// <summary>
    /// Sets the pattern shared by every effect method: check the sound setting, unmute, load the
    /// clip, set volume to 1, then PlayOneShot. PlayOneShot leaves audioSound.clip untouched, so it
    /// does not interrupt effects already playing.
    /// </summary>
    public void danger () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gameplay/Danger") as AudioClip;
        // Resetting volume to 1 on each call undoes the 0.7 left behind by resultWin.
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void multikill () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gameplay/Multikill") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    /// <summary>
    /// Same effect pattern with a fixed clip path. Nothing throttles it, so rapid calls stack
    /// overlapping copies.
    /// </summary>
    public void nhatitem () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gameplay/Nhatitem") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    /// <summary>
    /// Plays the Gameplay "Start" clip with no throttle. It shares audioSound with all other
    /// effects, so it mixes with them.
    /// </summary>
    public void startGame () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gameplay/Start") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }

    /// <summary>
    /// Each gun method maps to one fixed clip under Sound/Gun and has no flag. Calling one per shot
    /// layers a new copy of the clip on each shot.
    /// </summary>
    public void ak47 () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gun/AK-47") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void basicGun () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gun/Basic gun") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void desertScout () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gun/Desert Scout") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void flamethrower () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gun/Flamethrower") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    /// <summary>
    /// grenadeLauch and grenadeLauchNo load two distinct clips, "Grenade LauncherBan" and "Grenade
    /// LauncherNo", so the caller picks which one by method name.
    /// </summary>
    public void grenadeLauch () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gun/Grenade LauncherBan") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void grenadeLauchNo () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gun/Grenade LauncherNo") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void lazerGun () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gun/Laser gun") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void gunM249 () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gun/Machine gun M249") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void gunSniperRifle () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gun/Magnum Sniper Rifle") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void gunM4A1 () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gun/Maverick M4A1 Carbine") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void gunPPSH () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gun/PPSh-41") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    /// <summary>
    /// gunRocket and gunRocketNo follow the same two-clip split as the grenade pair, using "Rocket
    /// Ban" and "Rocket No".
    /// </summary>
    public void gunRocket () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gun/Rocket Ban") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void gunRocketNo () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gun/Rocket No") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }

    public void gunShotGun () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gun/Shotgun") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void gunP90 () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Gun/Submachine gun P90") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }

    /// <summary>
    /// Hero methods come in pairs, "gio" and "hit", with one clip each under Sound/Heroes. None of
    /// them is throttled.
    /// </summary>
    public void assasinGio () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Assassin gio") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void assasinHit () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Assassin hit") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void bruceGio () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Bruce gio") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void bruceHit () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Bruce hit") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }

    public void captainGio () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Captain America gio") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void captainHit () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Captain America hit") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    /// <summary>
    /// femaleDie, maleDie and robotDie each load their own "Chet - …" clip, so the caller chooses
    /// the voice.
    /// </summary>
    public void femaleDie () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Chet - female") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void maleDie () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Chet - male") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void robotDie () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Chet - robot") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void dickGio () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Dick gio") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void dickHit () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Dick hit") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void drakeGio () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Drake gio") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void drakeHit () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Drake hit") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void ironmanGio () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Ironman gio") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void ironmanHit () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Ironman hit") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void jokerGio () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Joker gio") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void jokerHit () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Joker hit") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void mayGio () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/May gio") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void mayHit () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/May hit") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void minionGio () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Minion gio") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void minionHit () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Minion hit") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void roboAvenGio () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Robo Avenger gio") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void roboAvenHit () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Robo Avenger hit") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void stormGio () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Stormtrooper gio") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void stormHit () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Stormtrooper hit") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void terminatorGio () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Terminator gio") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void terminatorHit () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Terminator hit") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void thorGio () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Thor gio") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void thorHit () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Thor hit") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    /// <summary>
    /// ultronGio and untronHit use the clips "Ultron gio" and "Ultron hit". Callers reach the hit
    /// clip through the name untronHit as it stands.
    /// </summary>
    public void ultronGio () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Ultron gio") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void untronHit () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Heroes/Ultron hit") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }

    /// <summary>
    /// Left and right movement use separate clips under Sound/Mecha, and neither is throttled.
    /// </summary>
    public void mechaMovingLeft () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Mecha/Moving Left") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    public void mechaMovingRight () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Mecha/Moving Right") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }

    /// <summary>
    /// This button clip differs from the one clickBtnItem loads.
    /// </summary>
    public void soundBtnClick () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Menu + map/Button") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }

    public void resultLose () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Result/Lose") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }

    /// <summary>
    /// The only effect that sets volume below 1. The 0.7 persists on audioSound, and it also scales
    /// any one-shots started afterwards until another effect sets 1. For example, calling multikill
    /// right after this call puts the volume back to 1.
    /// </summary>
    public void resultWin () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Result/Win") as AudioClip;
        audioSound.volume = 0.7f;
        audioSound.PlayOneShot (music);
    }

    /// <summary>
    /// The flag check comes before the sound-setting check. When sound is off, the method returns
    /// before setting the flag, so no reset is scheduled. Example with delayTimeSound 0.8: a call
    /// at t=0 plays the clip and schedules cE1Attack for 0.8; a call at 0.5 returns early; a call
    /// at 0.9 plays the clip again.
    /// </summary>
    public void e1Attack () {
        if (e1AttackB)
            return;
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Zombies/1 attack") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
        e1AttackB = true;
        // Invoke names its target as a string. If cE1Attack were renamed, the flag would never
        // reset and this clip would stay silent for the object's lifetime. Invoke runs on scaled
        // time, so with Time.timeScale at 0 the reset waits until time resumes.
        Invoke ("cE1Attack", delayTimeSound);
    }
    /// <summary>
    /// Reached only through the Invoke above, and it reopens e1Attack.
    /// </summary>
    void cE1Attack () {
        e1AttackB = false;
    }
    /// <summary>
    /// Same throttle as e1Attack, with its own flag, so e1 and e2 attacks can sound together within
    /// the window.
    /// </summary>
    public void e2Attack () {
        if (e2AttackB)
            return;
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Zombies/2 attack") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
        e2AttackB = true;
        Invoke ("cE2Attack", delayTimeSound);
    }
    void cE2Attack () {
        e2AttackB = false;
    }

    /// <summary>
    /// Not throttled, unlike e2Attack, so every block hit plays.
    /// </summary>
    public void e2HitBlock () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Zombies/2 hitBlock") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    /// <summary>
    /// One shared clip is used for both enemy 3 and enemy 7 running, with no throttle.
    /// </summary>
    public void e3_7running () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Zombies/3 + 7 running") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }

    /// <summary>
    /// Same throttle pattern, driven by e3AttackB and reset by cE3Attack.
    /// </summary>
    public void e3attack () {
        if (e3AttackB)
            return;
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Zombies/3 attack") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
        e3AttackB = true;
        Invoke ("cE3Attack", delayTimeSound);
    }
    void cE3Attack () {
        e3AttackB = false;
    }
    /// <summary>
    /// No flag guards this death clip, in contrast to zbDie1 through zbDie5.
    /// </summary>
    public void e4die () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Zombies/4 die") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }
    /// <summary>
    /// Same throttle pattern, driven by e5AttackB and reset by cE5Attack.
    /// </summary>
    public void e5attack () {
        if (e5AttackB)
            return;
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Zombies/5 attack") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
        e5AttackB = true;
        Invoke ("cE5Attack", delayTimeSound);
    }
    void cE5Attack () {
        e5AttackB = false;
    }

    /// <summary>
    /// Same throttle pattern, driven by e6AttackB and reset by cE6Attack.
    /// </summary>
    public void e6attack () {
        if (e6AttackB)
            return;
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Zombies/6 attack") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
        e6AttackB = true;
        Invoke ("cE6Attack", delayTimeSound);
    }
    void cE6Attack () {
        e6AttackB = false;
    }

    /// <summary>
    /// Same throttle pattern, driven by e7AttackB and reset by cE7Attack.
    /// </summary>
    public void e7attack () {
        if (e7AttackB)
            return;
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Zombies/7 attack") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
        e7AttackB = true;
        Invoke ("cE7Attack", delayTimeSound);
    }
    void cE7Attack () {
        e7AttackB = false;
    }

    /// <summary>
    /// Same throttle pattern, driven by e8AttackB and reset by cE8Attack.
    /// </summary>
    public void e8attack () {
        if (e8AttackB)
            return;
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Zombies/8 attack") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
        e8AttackB = true;
        Invoke ("cE8Attack", delayTimeSound);
    }
    void cE8Attack () {
        e8AttackB = false;
    }

    /// <summary>
    /// Throttled by e9AttackB and reset by cE9Attack. The flag and the reset method keep the e9
    /// names while the method is called bossAttack.
    /// </summary>
    public void bossAttack () {
        if (e9AttackB)
            return;
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Zombies/Boss attack") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
        e9AttackB = true;
        Invoke ("cE9Attack", delayTimeSound);
    }
    void cE9Attack () {
        e9AttackB = false;
    }
    /// <summary>
    /// The five death variants each have their own flag, so different variants overlap while a
    /// repeat of the same variant is suppressed. For example, zbDie1 at t=0 and zbDie2 at t=0.1
    /// both play, but a second zbDie1 at t=0.3 does not.
    /// </summary>
    public void zbDie1 () {
        if (die1B)
            return;
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Zombies/zombie die 1") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
        die1B = true;
        Invoke ("cDie1", delayTimeSound);
    }
    void cDie1 () {
        die1B = false;
    }

    /// <summary>
    /// Throttled by die2B and reset by cDie2 after delayTimeSound.
    /// </summary>
    public void zbDie2 () {
        if (die2B)
            return;
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Zombies/zombie die 2") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
        die2B = true;
        Invoke ("cDie2", delayTimeSound);
    }
    void cDie2 () {
        die2B = false;
    }

    /// <summary>
    /// Throttled by die3B and reset by cDie3 after delayTimeSound.
    /// </summary>
    public void zbDie3 () {
        if (die3B)
            return;
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Zombies/zombie die 3") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
        die3B = true;
        Invoke ("cDie3", delayTimeSound);
    }
    void cDie3 () {
        die3B = false;
    }

    /// <summary>
    /// Throttled by die4B and reset by cDie4 after delayTimeSound.
    /// </summary>
    public void zbDie4 () {
        if (die4B)
            return;
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Zombies/zombie die 4") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
        die4B = true;
        Invoke ("cDie4", delayTimeSound);
    }
    void cDie4 () {
        die4B = false;
    }

    /// <summary>
    /// Throttled by die5B and reset by cDie5 after delayTimeSound.
    /// </summary>
    public void zbDie5 () {
        if (die5B)
            return;
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Zombies/zombie die 5") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
        die5B = true;
        Invoke ("cDie5", delayTimeSound);
    }
    void cDie5 () {
        die5B = false;
    }

    /// <summary>
    /// Loads the clip named "Menu + map" from the same folder as the music. It is played as a
    /// one-shot effect, not as looping music.
    /// </summary>
    public void clickBtnItem () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Menu + map/Menu + map") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }

    /// <summary>
    /// The keyboard and cell phone clips come from Sound/Pearl and follow the unthrottled effect
    /// pattern.
    /// </summary>
    public void keyboardSound () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Pearl/keyboard") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }

    /// <summary>
    /// Like every unthrottled effect, this gives no feedback if the clip is missing, because the
    /// cast result is passed to PlayOneShot without any check.
    /// </summary>
    public void cellPhone () {
        if (!ConfigGame.isSoundOn ())
            return;
        audioSound.mute = false;
        AudioClip music = Resources.Load ("Sound/Pearl/cell_phone") as AudioClip;
        audioSound.volume = 1f;
        audioSound.PlayOneShot (music);
    }

}
