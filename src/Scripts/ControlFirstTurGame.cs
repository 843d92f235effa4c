/*
 * Pauses the game and slides the caKhung panel down into view. Once the slide-in ends, clickClose
 * slides it back up, restores time and touch input, advances the tutorial step and destroys this
 * object. While time is paused, Update steps the Spine skeletons by hand, and it replays "dungdap"
 * on skB 1.5 seconds after that animation ends.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class ControlFirstTurGame : MonoBehaviour {
	
	public GameObject caKhung;
	public SkeletonAnimation skMove;
	public SkeletonAnimation skA;
	public SkeletonAnimation skB;
	public HelpSpine helpSpine;
	
	float countTimeSke;
		
	// Use this for initialization
	void Start () {
		helpSpine.setImageSung("AK-47");
		skB.state.SetAnimation(0, "dungdap", false);
		
		
		Config.isNewTut = true;

	}
	
	private bool isActive = false;
	
	public void setupXh () {
		Time.timeScale = 0;
		
		MainGamePlay.Instance.touchCtr.gameObject.SetActive(false);
		
		isActive = false;
		// Starts the panel above the view: with the default zoom, hCamera*3/2 is 720*3/2 = 1080.
		caKhung.transform.localPosition = new Vector3(caKhung.transform.localPosition.x, ConfigGameplayer.hCamera*3/2, caKhung.transform.localPosition.z);
		
		// "ignoretimescale" is needed because timeScale was just set to 0, which would freeze a
		// scaled tween.
		iTween.MoveTo(caKhung, iTween.Hash("y", 0, "time", 1f, "ignoretimescale", true, "islocal", true, "oncompletetarget", gameObject, "onComplete", "completeMove", "easeType", iTween.EaseType.easeOutBack));
	}
	
	private void completeMove() {
		// Until this runs, clickClose does nothing, so taps during the slide-in are ignored.
		if (!isActive) isActive = true;
	}
	
	private void clickClose() {
		if (isActive) {
			isActive = false;
			
			iTween.MoveTo(caKhung, iTween.Hash("y", ConfigGameplayer.hCamera*3/2, "time", 0.5f, "ignoretimescale", true, "islocal", true, "oncompletetarget", gameObject, "onComplete", "completeMoveDestroy", "easeType", iTween.EaseType.easeOutBack));
		}
	}
	
	private void completeMoveDestroy () {
		Time.timeScale = 1;
		MainGamePlay.Instance.touchCtr.gameObject.SetActive(true);

		ControlTurtoGamePlay.Instance.setupViTriSang(ControlTurtoGamePlay.Instance.idTur+1);
		
		Destroy(gameObject);
		
	}
	   
	
	void Update() {
		
		// At timeScale 0 the skeletons get no time, so they are advanced by a fixed 0.016 s, about
		// 60 frames a second.
		if (Time.timeScale == 0) {
			skMove.Update(0.016f);
			skA.Update(0.016f);
			skB.Update(0.016f);
		}
		
		if (skB.state.ToString().Equals("<none>")) {
			if (Time.timeScale == 0) {
				countTimeSke += 0.016f;
			} else {
				countTimeSke += Time.deltaTime;
			}
			
			if (countTimeSke >= 1.5f) {
				skB.state.SetAnimation(0, "dungdap", false);
				countTimeSke = 0;
			}
		}
	}
	
}
