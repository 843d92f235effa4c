/*
 * Drives a Spine-animated robot. On wake it plays an entrance sequence. Once the track empties,
 * updateXuatHien enables the collider and starts a countdown, shown in txtCountTime, that calls
 * playerDie when it runs out. Each frame, updateMovePlayer reads the CFInput axes to choose move
 * or idle, flip facing, move inside the ConfigGameplayer bounds and start or stop the footstep
 * sounds. Attacks are sent by SendMessage to playerAttack, which calls playerDapVuKhi or restarts
 * the sungBandan coroutine depending on typeRobotControl.
 */
using UnityEngine;
using Spine.Unity;
public class ControlRobot : ControlPlayer
{

	[SpineAnimation]
	public string idleAnimation;
	[SpineAnimation]
	public string attackThuongAnimation;
	[SpineAnimation]
	public string moveAnimation;
	[SpineAnimation]
	public string dieAnimation;
	[SpineAnimation]
	public string xhAnimation;
	[SpineAnimation]
	public string dungDayAnimation;
	public tk2dTextMesh txtCountTime;
	private int countTimeRobot = 0;
	/// <summary>
	/// isStopSwich and isSoundMove work as a pair, so the footstep InvokeRepeating starts once when
	/// walking begins and is cancelled once when it stops, rather than every frame.
	/// </summary>
	private bool isStopSwich = true;
	private bool isSoundMove = false;
	private bool legLeft = false;

	private void awakePlayer(){
		trangThaiTruoc = idleAnimation;
		txtCountTime.gameObject.SetActive(false);
		// The entrance must start after trangThaiTruoc is set and the counter is hidden; the
		// counter is shown again only when updateXuatHien sees the entrance finish.
		xuatHienVehicle();
	}

	public void updateMovePlayer(){
		if(isAddFore){
			updateAddFore();
		}
		else
		if (!nameStageAnimation.Equals (attackThuongAnimation) ) {
			float h = CFInput.GetAxis ("Horizontal");
			float v = CFInput.GetAxis ("Vertical");
			if(isActiveHit){
				// The animation is reset only when the track is empty or holds something other
				// than idle or move, so a looping move or idle is not restarted every frame.
				if(nameStageAnimation.Equals("<none>") || (!nameStageAnimation.Equals(idleAnimation) && !nameStageAnimation.Equals(moveAnimation)) ){
					if (h > 0 || v >0 || h<0 || v<0) {
						if(!isCamGay){
							setSkeAnimPlayer(moveAnimation,true,true,true,false,true,1);
						}
					} else {
						if(!isCamGay){
						setSkeAnimPlayer(idleAnimation,true,true,true,false,true,1);
						}
					}
				}
			}

			// Facing is a mirror on localScale.x, with 1 for right and -1 for left. isRight stops
			// the scale from being rewritten every frame, and the counter label is flipped with
			// it.
			if (h > 0) {
				if(isActiveHit){
					skeletonAnimation.loop = true;
					if(!isCamGay){
					skeletonAnimation.AnimationName = moveAnimation;
					}
				}
				if(!isRight){
					isRight = true;
					transform.localScale = new Vector3(1f,1f,1f);

					txtCountTime.transform.localScale = new Vector3(1f,1f,1f);
				}
			} else if (h < 0) {
				if(isActiveHit){
					skeletonAnimation.loop = true;
					if(!isCamGay){
					skeletonAnimation.AnimationName = moveAnimation;
					}
				}
				if(isRight){
					isRight = false;
					transform.localScale = new Vector3(-1f,1f,1f);

					txtCountTime.transform.localScale = new Vector3(-1f,1f,1f);
				}
			} else {
				if(isActiveHit){
					skeletonAnimation.loop = true;
					if(!isCamGay){
					skeletonAnimation.AnimationName = idleAnimation;
					}
				}
			}

			if(isActiveHit){
				if (h != 0 || v != 0) {
					setSoundMove();
					// Vertical input moves y and z by the same amount, and the clamps below set z
					// equal to the clamped y, so z keeps following y.
					transform.Translate (h * moveSpeed * Time.deltaTime, v * moveSpeed * Time.deltaTime, v * moveSpeed * Time.deltaTime);

				}else{
					stopSoundMove();
				}
				if (transform.position.y < ConfigGameplayer.endMoveBot) {
					transform.localPosition = new Vector3 (transform.position.x, ConfigGameplayer.endMoveBot, ConfigGameplayer.endMoveBot);
				} else if (transform.position.y > ConfigGameplayer.endMoveTop) {
					transform.localPosition = new Vector3 (transform.position.x, ConfigGameplayer.endMoveTop, ConfigGameplayer.endMoveTop);
				}
					
				if(transform.position.x<ConfigGameplayer.endMoveLeft)
				{
					transform.position = new Vector3(ConfigGameplayer.endMoveLeft,transform.position.y,transform.position.z);
				}else if(transform.position.x>ConfigGameplayer.endMoveRight)
				{
					transform.position = new Vector3(ConfigGameplayer.endMoveRight,transform.position.y,transform.position.z);
				}

				SendMessage ("moveCameraFollowPlayer");
			}
		} else {
			// While the normal attack plays, a robot with typeRobotControl 1 keeps sliding in its
			// facing direction, and only x is clamped.
			if(typeRobotControl==1){
				if(isRight){
					transform.Translate (1 * moveSpeed * Time.deltaTime, 0,0);
				}else{
					transform.Translate (-1 * moveSpeed * Time.deltaTime, 0, 0);
				}
					if(transform.position.x<ConfigGameplayer.endMoveLeft)
					{
						transform.position = new Vector3(ConfigGameplayer.endMoveLeft,transform.position.y,transform.position.z);
					}else if(transform.position.x>ConfigGameplayer.endMoveRight)
					{
						transform.position = new Vector3(ConfigGameplayer.endMoveRight,transform.position.y,transform.position.z);
					}
				SendMessage ("moveCameraFollowPlayer");
			}
		}
	}


	/// <summary>
	/// The first footstep comes 0.3 s after walking starts and then every 0.7 s. Calls while
	/// already walking do nothing.
	/// </summary>
	public void setSoundMove(){
		if (isSoundMove == false) {
			isStopSwich=true;
			isSoundMove = true;
			InvokeRepeating ("swichSoundMove", 0.3f, 0.7f);
		}
	}
	void stopSoundMove(){
		if(isStopSwich){
			isStopSwich =false;
			isSoundMove = false;
			CancelInvoke ("swichSoundMove");
		}
	}
	/// <summary>
	/// Each tick alternates between the left and right leg sounds.
	/// </summary>
	void swichSoundMove(){
		if(legLeft){
			SoundManager.Instance.mechaMovingLeft ();
			}else{	
				SoundManager.Instance.mechaMovingRight ();
		}
		legLeft = !legLeft;
	}

	public void updateCheckAttack2(){
			if (nameStageAnimation.Equals ("<none>")){
					SendMessage ("playerAttack");
			}else		
			if (!nameStageAnimation.Equals (attackThuongAnimation) ){
					SendMessage ("playerAttack");
			}
	}
	/// <summary>
	/// playerAttack is sent only when the track is empty or is not already playing the normal
	/// attack, so an attack in progress is not restarted.
	/// </summary>
	public void updateCheckAttack(){
			if (nameStageAnimation.Equals ("<none>")){
					SendMessage ("playerAttack");
			}else		
			if (!nameStageAnimation.Equals (attackThuongAnimation) ){
					SendMessage ("playerAttack");
			}
	}

	public void playerAttack(){

		// While the stick is held, facing changes only when the stick's x points against the
		// current facing.
		if(stickWalk.Pressed()){
				if(!isRight)
				{
						if(stickWalk.GetVec().x>0)
						{
								isRight=true;
								transform.localScale = new Vector3(1f,1f,1f);
								txtCountTime.transform.localScale = new Vector3(1f,1f,1f);
						}
				}
				if(isRight)
				{
						if(stickWalk.GetVec().x<0)
						{
								isRight=false;
								transform.localScale = new Vector3(-1f,1f,1f);
								txtCountTime.transform.localScale = new Vector3(-1f,1f,1f);
						}
				}
		}

		if(typeRobotControl==1){
			playerDapVuKhi();
		}else{
			// Stopping by name before starting means only one sungBandan instance runs after each
			// attack.
			StopCoroutine("sungBandan");
			StartCoroutine("sungBandan");
		}

		setSkeAnimPlayer(attackThuongAnimation,false,false,true,false,false,1f);
	}

	public void playerDie(){
		base.playerDie ();
		setSkeAnimPlayer(dieAnimation,false,false,true,false,true,1f);
	}

	public void playerHit(){
		base.playerHit ();
	}

	/// <summary>
	/// Plays nameAnime on track 0 and records it in trangThaiTruoc. The gun is shown on every call
	/// whatever the two gun flags say; isSetupPose resets the skeleton, and isUpdate applies the
	/// new pose at once with Update(0).
	/// </summary>
	void setSkeAnimPlayer(string nameAnime,bool isLoop,bool isUpdate,bool isShowSung,bool isHideSung,bool isSetupPose,float timeScaleSke){
		skeletonAnimation.state.SetAnimation (0, nameAnime, isLoop);
		trangThaiTruoc = nameAnime;
		if(isSetupPose){
			skeletonAnimation.skeleton.SetToSetupPose ();
		}
		helpSpine.showSung ();

		if(isUpdate){
			skeletonAnimation.Update(0);
		}
		skeletonAnimation.state.TimeScale = timeScaleSke;
	}

	/// <summary>
	/// Queues dungDayAnimation after the entrance animation, keeps bodyCollider off until the queue
	/// ends, and starts a camera shake and sound 0.3 s later.
	/// </summary>
	void xuatHienVehicle(){
		isXuatHien = true;
		skeletonAnimation.state.SetAnimation (0, xhAnimation, false);
		skeletonAnimation.state.AddAnimation (0, dungDayAnimation, false,0);
		bodyCollider.SetActive (false);
		Invoke ("rungKhiXuong", 0.3f);
	}

	void rungKhiXuong(){
		SoundManager.Instance.gunRocketNo ();
		CameraShake.Instance.shake = .5f;
	}
	void updateXuatHien(){
			if (nameStageAnimation.Equals ("<none>")) {
					isXuatHien = false;
					bodyCollider.SetActive (true);
					txtCountTime.gameObject.SetActive (true);
					// The countdown starts from 20.
					countTimeRobot = 20;
					txtCountTime.text = countTimeRobot + "";
					InvokeRepeating ("timeMatDan", 1, 1);
			}
	}

	/// <summary>
	/// Runs once per second. Starting from 20, the label shows 19 down to 0, and the 21st tick
	/// makes the count -1, calls playerDie and cancels itself. If isLeoDayMayBay is set, the
	/// countdown stops without playerDie.
	/// </summary>
	void timeMatDan(){
			if (isLeoDayMayBay) {
					CancelInvoke ("timeMatDan");
			} else {
					countTimeRobot--;
					if (countTimeRobot < 0) {
							playerDie ();
							CancelInvoke ("timeMatDan");
					} else {
							txtCountTime.text = countTimeRobot + "";
					}
			}
	}

	/// <summary>
	/// Sets looping move directly without setSkeAnimPlayer, so trangThaiTruoc is left unchanged;
	/// setIdelPlayerLen does the same for idle.
	/// </summary>
	void setMovePlayerDiDen(){
		skeletonAnimation.state.SetAnimation (0, moveAnimation, true);
		skeletonAnimation.skeleton.SetToSetupPose ();
		helpSpine.showSung ();
	}
	void setIdelPlayerLen(){
		skeletonAnimation.state.SetAnimation (0, idleAnimation, true);
		skeletonAnimation.skeleton.SetToSetupPose ();
		helpSpine.showSung ();
	}
}
