/*
 * Settings popup that shows sound and music icons matching ConfigGame's stored state. Each toggle
 * plays the click sound, flips the setting in ConfigGame and redraws both icons from the new
 * state. Close only hides the popup.
 */
using UnityEngine;

public class SettingManager : MonoBehaviour {

	public tk2dSprite soundBtn;
	public tk2dSprite musicBtn;

	// Use this for initialization
	void Start () {
		updateIcon ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void updateIcon()
	{
		if(ConfigGame.isSoundOn())
		{
			soundBtn.SetSprite ("sound_on");
		}
		else
		{
			soundBtn.SetSprite ("sound_off");
		}

		if(ConfigGame.isMusicOn())
		{
			musicBtn.SetSprite ("music_on");
		}
		else
		{
			musicBtn.SetSprite ("music_off");
		}
	}


	/// <summary>
	/// The click plays before the toggle, so it still sounds when sound is being switched off.
	/// </summary>
	public void toggleSound()
	{
		SoundManager.Instance.soundBtnClick ();
		ConfigGame.toggleSound ();
		updateIcon();
	}
		
	public void toggleMusic()
	{
		SoundManager.Instance.soundBtnClick ();
		ConfigGame.toggleMusic();
		updateIcon();
	}

	public void Close()
	{
		gameObject.SetActive (false);
	}

}
