/*
 * Mirrors ConfigGame's sound and music settings into Config.sound and Config.music, with 1 for on
 * and 0 for off, and shows an "off" marker object for whichever is off. Each tick handler flips
 * its setting, refreshes the copy and the marker, and stops or resumes the matching SoundManager
 * audio.
 */
using UnityEngine;

public class SettingSelectMap : MonoBehaviour {



    public GameObject objMusicOff;
    public GameObject objSoundOff;
	// Use this for initialization
	void Start () {
		
		// Start only syncs state and doesn't start or stop any audio.
		if(ConfigGame.isSoundOn())
		{
			Config.sound = 1;
            objSoundOff.SetActive(false);
		}
		else
		{
			Config.sound = 0;
            objSoundOff.SetActive(true);
        }

		if(ConfigGame.isMusicOn())
		{
			Config.music = 1;
            objMusicOff.SetActive(false);
        }
		else
		{
			Config.music = 0;
            objMusicOff.SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The handler toggles first and then reads the state back, so Config.sound, the marker and the
	/// SoundManager call all follow whatever ConfigGame reports after the flip.
	/// </summary>
	void tickBtnSound()
	{
		ConfigGame.toggleSound ();
		if(ConfigGame.isSoundOn())
		{
			Config.sound = 1;
            objSoundOff.SetActive(false);
            SoundManager.Instance.resumeSound();
		}
		else
		{
			Config.sound = 0;
            objSoundOff.SetActive(true);
            SoundManager.Instance.stopSound ();
        }
	}

	void tickBtnMusic()
	{
		ConfigGame.toggleMusic();
		if(ConfigGame.isMusicOn())
		{
			Config.music = 1;
            objMusicOff.SetActive(false);
            SoundManager.Instance.resumeMusic();
		}
		else
		{
			Config.music = 0;
            objMusicOff.SetActive(true);
            SoundManager.Instance.stopMusic ();
        }
	}

	/// <summary>
	/// The object is deactivated, not destroyed, so the menu can be shown again with its state
	/// intact.
	/// </summary>
	void clickResume()
	{
		gameObject.SetActive (false);
	}

}
