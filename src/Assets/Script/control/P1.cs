/*
 * Controls a Spine-animated player with two animation sets, chosen by isCamGay: the camVk set when
 * it is true and the plain set when it is false. Each frame, updateMovePlayer restores the gun's
 * visibility during attacks. Outside attacks it reads the CFInput axes to choose move or idle,
 * flip facing and move inside the ConfigGameplayer bounds. updateCheckAttack and
 * updateCheckAttack2 set isCamGay and then send playerAttack, which chooses the attack animation
 * and either calls playerDapVuKhi or restarts sungBandan. All animation changes that go through
 * setSkeAnimPlayer hook or unhook a procedural leg swing when entering or leaving
 * attackSungMoveAnimation.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class P1 : ControlPlayer {

	[SpineAnimation]
	public string idleAnimation;
	[SpineAnimation]
	public string attackThuongAnimation;
	[SpineAnimation]
	public string attackManhAnimation;
	[SpineAnimation]
	public string moveAnimation;
	[SpineAnimation]
	public string hitAnimation;
	[SpineAnimation]
	public string dieAnimation;

	[SpineAnimation]
	public string camVkMoveAnimation;
	[SpineAnimation]
	public string camVkDieAnimation;
	[SpineAnimation]
	public string camVkHitAnimation;
	[SpineAnimation]
	public string camVkIdelAnimation;
	[SpineAnimation]
	public string camVkAttackAnimation;
	[SpineAnimation]
	public string attackSungMoveAnimation;

	/// <summary>
	/// Holds the isCamGay value that updateCheckAttack cleared before attacking.
	/// </summary>
	private bool isCamGayCu = false;
	/// <summary>
	/// The two bones that UpdateLocal rotates during the move-attack.
	/// </summary>
	private Bone chanNgoai,chanTrong;
	/// <summary>
	/// Running swing offset in degrees, kept between -maxQuay and maxQuay. It is not reset when the
	/// hook is removed, so the next swing picks up from the same angle and direction.
	/// </summary>
	private float tongGocCongThem = 0;
	/// <summary>
	/// True while UpdateLocal is subscribed. It stops setSkeAnimPlayer from subscribing twice or
	/// unsubscribing when not subscribed.
	/// </summary>
	public bool isMoveAttack = false;

	void awakePlayer(){
		trangThaiTruoc = idleAnimation;

	}
	public void SetupDoiSungMoi(){
		
	}
	/// <summary>
	/// setSkeAnimPlayer shows the gun here because isShowSung is true, so the hideSung call after
	/// it sets the final state. A pending invoke of this is cancelled when updateMovePlayer starts
	/// a camVk move.
	/// </summary>
	void setCamVkIdelCham(){
		setSkeAnimPlayer(camVkIdelAnimation,true,true,true,false,true,1);
		helpSpine.hideSung();
	}
	public void updateMovePlayer(){
		// During the normal or strong attack, if the slot of the first helpSpine attachment has
		// nothing renderable, the gun is shown again.
		if(nameStageAnimation.Equals(attackThuongAnimation) || nameStageAnimation.Equals(attackManhAnimation)){
				if(helpSpine!=null){
				Slot sl = skeletonAnimation.skeleton.FindSlot(helpSpine.attachments[0].slot);
				if(!sl.attachment.IsRenderable()){
					helpSpine.showSung();
					}
			}
		}
		if(isAddFore){
				updateAddFore();
				SendMessage ("moveCameraFollowPlayer");
		}else
		if (!nameStageAnimation.Equals (attackThuongAnimation) && 
		    !nameStageAnimation.Equals (attackManhAnimation)&&
		    !nameStageAnimation.Equals (camVkAttackAnimation)) {
			float h = CFInput.GetAxis ("Horizontal");
			float v = CFInput.GetAxis ("Vertical");
			Debug.Log("h:"+h+"----v: "+v);

			if(isActiveHit){
				// Move or idle is chosen again only when the track is empty or holds an animation
				// outside the looping idle, move and move-attack set, so those loops are not
				// restarted every frame.
				if(nameStageAnimation.Equals("<none>") || (!nameStageAnimation.Equals(camVkIdelAnimation) && 
					!nameStageAnimation.Equals(camVkMoveAnimation) &&
					!nameStageAnimation.Equals(idleAnimation) && !nameStageAnimation.Equals(moveAnimation)&&
					!nameStageAnimation.Equals(attackSungMoveAnimation)) ){

					// If the move-attack has just ended while the stick is held and attack 1 is
					// pressed, the reset to move or idle is skipped for this frame.
					bool isGiuAttackMove = false;
					if((nameStageAnimation.Equals("<none>") && trangThaiTruoc.Equals(attackSungMoveAnimation))){
						if(stickWalk.Pressed()){
							if (isPressAttack1 == true) {
									isGiuAttackMove = true;
							}
						}
					
					}
					if(!isGiuAttackMove){
					if (h > 0 || v >0 || h<0 || v<0) {
						if(isCamGay){
							setSkeAnimPlayer(camVkMoveAnimation,true,true,false,false,true,1);
							CancelInvoke("setCamVkIdelCham");
						}else{
							setSkeAnimPlayer(moveAnimation,true,true,true,false,true,1);

						}
					} else {
						if(isCamGay){
							setSkeAnimPlayer(camVkIdelAnimation,true,true,true,false,true,1);
						}else{
							setSkeAnimPlayer(idleAnimation,true,true,true,false,true,1);
						}
					}
					}
			}
			}
			if (h > 0) {
				if(isActiveHit){
					// While the move-attack plays, the animation name is not overwritten.
					if (!nameStageAnimation.Equals(attackSungMoveAnimation)){
						skeletonAnimation.loop = true;
						if(isCamGay){
							skeletonAnimation.AnimationName = camVkMoveAnimation;
						}else{
							skeletonAnimation.AnimationName = moveAnimation;
						}
					}
				}
				// Turning clears isActive and isChangeLaze on the bulletLares LazeEffect, if one
				// exists.
				if(!isRight){
					isRight = true;
					transform.localScale = new Vector3(1f,1f,1f);
					if(bulletLares!=null){
						bulletLares.GetComponent<LazeEffect>().isActive = false;
						bulletLares.GetComponent<LazeEffect>().isChangeLaze = false;
					}
				}
			} else if (h < 0) {
				if(isActiveHit){
					if (!nameStageAnimation.Equals(attackSungMoveAnimation)){
						skeletonAnimation.loop = true;
						if(isCamGay){
							skeletonAnimation.AnimationName = camVkMoveAnimation;
						}else{
							skeletonAnimation.AnimationName = moveAnimation;
						}
					}
				}
				if(isRight){
					isRight = false;
					transform.localScale = new Vector3(-1f,1f,1f);
					if(bulletLares!=null){
						bulletLares.GetComponent<LazeEffect>().isActive = false;
						bulletLares.GetComponent<LazeEffect>().isChangeLaze = false;
					}
				}
			} else {
				if(isActiveHit){
					if (!nameStageAnimation.Equals(attackSungMoveAnimation)){
						skeletonAnimation.loop = true;
						if(isCamGay){
							skeletonAnimation.AnimationName = camVkIdelAnimation;
						}else{
							skeletonAnimation.AnimationName = idleAnimation;
						}
					}
				}
			}

			if(isActiveHit){
				if (h != 0 || v != 0) {
					// Input no longer moves the player once MainGamePlay reports the player dead,
					// but the clamps below still run.
					if(!MainGamePlay.Instance.isPlayerDie){
					transform.Translate (h * moveSpeed * Time.deltaTime, v * moveSpeed * Time.deltaTime, v * moveSpeed * Time.deltaTime);
					}
				}
				// The clamps set z equal to the clamped y, matching Translate, which moves z by
				// the same amount as y.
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
		}
	}

	/// <summary>
	/// Switches to the camVk set before attacking. Nothing happens while any of the four attack
	/// animations plays.
	/// </summary>
	public void updateCheckAttack2(){
			if (nameStageAnimation.Equals ("<none>")){
				if(!isCamGay){
					isCamGay= true;
				}
				SendMessage ("playerAttack");
			}else	
			if (!nameStageAnimation.Equals (attackThuongAnimation) && 
				!nameStageAnimation.Equals (attackManhAnimation)&&
				!nameStageAnimation.Equals (camVkAttackAnimation)&&
				!nameStageAnimation.Equals (attackSungMoveAnimation)){
				if(!isCamGay){
					isCamGay= true;
				}
				SendMessage ("playerAttack");
			}
	}

	/// <summary>
	/// Outside laser mode this switches to the plain set and saves the old isCamGay in isCamGayCu.
	/// It then turns off attackCollider, clears isDelayAttackVk and stops the activeDapVK and
	/// actionDelayActtackVk coroutines before attacking. In laser mode it only clears isCamGay and
	/// attacks, even during an attack animation.
	/// </summary>
	public void updateCheckAttack(){
			if(!isLaser){
					if (nameStageAnimation.Equals ("<none>")){
						if(isCamGay)
						{
							isCamGayCu = true;
							isCamGay =false;
						}else{
							isCamGayCu = false;
						}

						attackCollider.SetActive(false);
						isDelayAttackVk = false;
						StopCoroutine("activeDapVK");
						StopCoroutine("actionDelayActtackVk");
						SendMessage ("playerAttack");
					}else		
					if (!nameStageAnimation.Equals (attackThuongAnimation) && 
							!nameStageAnimation.Equals (attackManhAnimation)&&
							!nameStageAnimation.Equals (camVkAttackAnimation)&&
							!nameStageAnimation.Equals (attackSungMoveAnimation)){
									if(isCamGay)
									{
											isCamGayCu = true;
											isCamGay =false;
									}else{
											isCamGayCu = false;
									}

									attackCollider.SetActive(false);
									isDelayAttackVk = false;
									StopCoroutine("activeDapVK");
									StopCoroutine("actionDelayActtackVk");
									SendMessage ("playerAttack");
					}
			}else
			{
				if(isCamGay){
						isCamGay = false;
				}
					SendMessage ("playerAttack");
			}
	}

	public void playerAttack(){
			// In the camVk set, facing may turn with the stick, the camVk attack plays with the
			// gun left as it is, and playerDapVuKhi runs instead of the sungBandan coroutine.
			if(isCamGay){
					if(stickWalk.Pressed()){
							if(!isRight)
							{
									if(stickWalk.GetVec().x>0)
									{
											isRight=true;
											transform.localScale = new Vector3(1f,1f,1f);
									}
							}
							if(isRight)
							{
									if(stickWalk.GetVec().x<0)
									{
											isRight=false;
											transform.localScale = new Vector3(-1f,1f,1f);
									}
							}
					}
					setSkeAnimPlayer(camVkAttackAnimation,false,false,false,false,false,1);
					playerDapVuKhi();
			}else{
                // camSungManh selects the strong attack, which is set on every call, even if it is
                // already playing.
                if (camSungManh)
                {
						if(stickWalk.Pressed()){
								if(!isRight)
								{
										if(stickWalk.GetVec().x>0)
										{
												isRight=true;
												transform.localScale = new Vector3(1f,1f,1f);
												if(bulletLares!=null){
													bulletLares.GetComponent<LazeEffect>().isActive = false;
													bulletLares.GetComponent<LazeEffect>().isChangeLaze = false;
												}
										}
								}
								if(isRight)
								{
										if(stickWalk.GetVec().x<0)
										{
												isRight=false;
												transform.localScale = new Vector3(-1f,1f,1f);
												if(bulletLares!=null){
													bulletLares.GetComponent<LazeEffect>().isActive = false;
													bulletLares.GetComponent<LazeEffect>().isChangeLaze = false;
												}
										}
								}
						}
					
						setSkeAnimPlayer(attackManhAnimation,false,false,true,false,false,1);
				}
				else
				{
					// A held stick selects attackSungMoveAnimation, and setSkeAnimPlayer then
					// hooks the leg swing. Otherwise the normal attack plays. In both cases the
					// animation starts only if it is not already playing, and isLaser does not
					// change the choice.
					if(stickWalk.Pressed()){
								if(isLaser){
									if(!nameStageAnimation.Equals(attackSungMoveAnimation)){
									setSkeAnimPlayer(attackSungMoveAnimation,false,false,true,false,false,1);		
									}
								}else{
									if(!nameStageAnimation.Equals(attackSungMoveAnimation)){
										setSkeAnimPlayer(attackSungMoveAnimation,false,false,true,false,false,1);		
									}
								}
					}else{
								if(isLaser){
										if(!nameStageAnimation.Equals(attackThuongAnimation)){
												setSkeAnimPlayer(attackThuongAnimation,false,false,true,false,false,1);		
										}
								}else{
										if(!nameStageAnimation.Equals(attackThuongAnimation)){
												setSkeAnimPlayer(attackThuongAnimation,false,false,true,false,false,1);		
										}
								}
					}
				}
				// Restarting by name leaves one sungBandan running for every plain-set attack.
				StopCoroutine("sungBandan");
				StartCoroutine("sungBandan");	
			}

	}

	public void playerDie(){
		base.playerDie ();
		if(isCamGay){
			// The die animation matches the current set, and the gun is left as it is for the
			// camVk set.
			setSkeAnimPlayer(camVkDieAnimation,false,false,false,false,true,1);
		}else{
			setSkeAnimPlayer(dieAnimation,false,false,true,false,true,1);
		}
		ConfigGame.setSoLanChetTrongGame (1);
	}

	/// <summary>
	/// The hit animation is skipped while isActiveKhung is set or any attack animation plays, but
	/// base.playerHit runs on every call.
	/// </summary>
	public void playerHit(){
		if(!isActiveKhung && !nameStageAnimation.Equals(attackThuongAnimation)					 && 
				!nameStageAnimation.Equals(attackManhAnimation)&&
		    !nameStageAnimation.Equals(camVkAttackAnimation)&&
		    !nameStageAnimation.Equals(attackSungMoveAnimation)){
			if(isCamGay){
				setSkeAnimPlayer(camVkHitAnimation,false,false,false,false,true,1);
			}else{
				setSkeAnimPlayer(hitAnimation,false,false,true,false,true,1);
			}
		}
		base.playerHit ();
	}

	/// <summary>
	/// Subscribing to UpdateLocal lets the leg bones be overwritten after Spine applies the
	/// animation and before world transforms are computed.
	/// </summary>
	void setAnimeMoveAttack(){
		chanNgoai = skeletonAnimation.skeleton.FindBone ("bone4");
		chanTrong = skeletonAnimation.skeleton.FindBone ("bone5");
		skeletonAnimation.UpdateLocal += UpdateLocal;
		isMoveAttack = true;
	}
	void removeAnimeMoveAttack(){
		chanNgoai = skeletonAnimation.skeleton.FindBone ("bone4");
		chanTrong = skeletonAnimation.skeleton.FindBone ("bone5");
		skeletonAnimation.UpdateLocal -= UpdateLocal;
		isMoveAttack = false;
	}

	bool quayNguocLai = true;
	float maxQuay = 80;
	float gocBanDauChanNgoai = 170;
	float gocBanDauChanTrong = 175;
	float gocCongThem = 7;

	/// <summary>
	/// Each call moves the offset by 7 degrees and places bone4 at 170 minus it and bone5 at 175
	/// plus it. Starting from 0, the 12th call reaches 84, which is clamped to 80 (bone4 90, bone5
	/// 255), and the direction flips. Going back, the 23rd call reaches -81, which is clamped to
	/// -80 (bone4 250, bone5 95), and the direction flips again.
	/// </summary>
	public void UpdateLocal (Spine.Unity.ISkeletonAnimation skeletonRenderer) {
		if(quayNguocLai){
			tongGocCongThem +=gocCongThem;
			chanNgoai.Rotation = gocBanDauChanNgoai-tongGocCongThem;
			chanTrong.Rotation = gocBanDauChanTrong+tongGocCongThem;
			if(tongGocCongThem>=maxQuay){
				tongGocCongThem = maxQuay;
				chanNgoai.Rotation = gocBanDauChanNgoai-maxQuay;
				quayNguocLai = !quayNguocLai;
				chanTrong.Rotation = gocBanDauChanTrong+maxQuay;
			}
		}else{
			tongGocCongThem -=gocCongThem;
			chanNgoai.Rotation = gocBanDauChanNgoai-tongGocCongThem;
			chanTrong.Rotation = gocBanDauChanTrong+tongGocCongThem;
			if(tongGocCongThem<=-maxQuay){
				tongGocCongThem = -maxQuay;
				chanNgoai.Rotation = gocBanDauChanNgoai+maxQuay;
				quayNguocLai = !quayNguocLai;
				chanTrong.Rotation = gocBanDauChanTrong-maxQuay;
			}
		}
	}

	/// <summary>
	/// Every animation change routes through here, so trangThaiTruoc always holds the last
	/// animation set this way. Only isHideSung is honoured when isShowSung is false.
	/// </summary>
	void setSkeAnimPlayer(string nameAnime,bool isLoop,bool isUpdate,bool isShowSung,bool isHideSung,bool isSetupPose,float timeScaleSke){
		skeletonAnimation.state.SetAnimation (0, nameAnime, isLoop);
		// Setup pose is forced unless the current or previous animation is the move-attack, or the
		// previous one is the camVk attack. In those cases the caller's isSetupPose value is kept.
		if (!nameStageAnimation.Equals (attackSungMoveAnimation)  &&
		    !trangThaiTruoc.Equals(attackSungMoveAnimation)    && 
		    !trangThaiTruoc.Equals(camVkAttackAnimation)) {
				isSetupPose = true;
		}
		// The leg-swing hook is added on entering the move-attack and removed on leaving it. The
		// check uses trangThaiTruoc before it is overwritten below.
		if(!trangThaiTruoc.Equals(attackSungMoveAnimation)){
				if(nameAnime.Equals(attackSungMoveAnimation) && !isMoveAttack){
					setAnimeMoveAttack();
				}
		}else{
				if(!nameAnime.Equals(attackSungMoveAnimation) && isMoveAttack){
					removeAnimeMoveAttack();
				}
		}
		trangThaiTruoc = nameAnime;
		if(isSetupPose){
			skeletonAnimation.skeleton.SetToSetupPose ();
		}
		if(isShowSung){
				helpSpine.showSung();
		}else if(isHideSung){
			helpSpine.hideSung();
		}
		if(isUpdate){
			skeletonAnimation.Update(0);
		}
		skeletonAnimation.state.TimeScale = timeScaleSke;
	}
	void setMovePlayerDiDen(){
		if (isCamGay) {
			skeletonAnimation.state.SetAnimation (0, camVkMoveAnimation, true);
			skeletonAnimation.skeleton.SetToSetupPose ();
			helpSpine.hideSung();
		} else {
			skeletonAnimation.state.SetAnimation (0, moveAnimation, true);
			skeletonAnimation.skeleton.SetToSetupPose ();
			helpSpine.showSung();
		}
	}
	/// <summary>
	/// Gun visibility is applied again after SetToSetupPose, because resetting to setup pose also
	/// resets slot attachments in Spine.
	/// </summary>
	void setIdelPlayerLen(){
		if (isCamGay) {
			skeletonAnimation.state.SetAnimation (0, camVkIdelAnimation, true);
			helpSpine.hideSung();
		} else {
			skeletonAnimation.state.SetAnimation (0, idleAnimation, true);
			helpSpine.showSung();
		}
		skeletonAnimation.skeleton.SetToSetupPose ();
		if (!isCamGay) {
			helpSpine.showSung();
		} else {
			helpSpine.hideSung();
		}
	}

}
