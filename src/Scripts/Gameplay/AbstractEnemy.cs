/*
 * Base behaviour for pooled enemies. Awake loads stats for idEnemy into this body's MotaVatThe and
 * into the attack collider, and hooks Spine events to track the current animation. Each
 * FixedUpdate either runs a pending knockback or, through SendMessage hooks that subclasses
 * override, follows the target and attacks when in range. Defense mode adds raycasts that trigger
 * attacks. Trigger hits go to checkHit, which drains armor before hp and sends enemyHit or
 * enemyDie. enemyDie pays coins and, after 3 s, DestroyObject resets the enemy and returns it to
 * its pool list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;


public class AbstractEnemy : MonoBehaviour
{


	public bool isEnemyDie;
	public bool isEnemyHit;
	public bool isHitWaitRemove;
	public bool isRight;
	public bool hitIsRight;
	public bool isTargetRight;
	public int coinKillEnemy;
	public bool isPhiVao;
	public bool isActivePhiVao;
	public float rangeXAttack;
	public float rangeYAttack;
	public int armorCu;
	
	// Speed Follow
	public float moveSpeed = 3f;
	
	public bool isUpdateFollowTarget = true;
	
	public int idEnemy = 1;
	
	public Transform targetFollow;
	
	public MotaVatThe motaChinhMinh;
	public MotaVatThe motaAttackCuaMinh;
	public SkeletonAnimation skeletonAnimation;

	public bool isActiveAttack = true;
	public float timeActiveAttack  = 0.5f;

	/// <summary>
	/// Only layer 13 is tested by the Defense-mode raycasts.
	/// </summary>
	private int layerMask = 1 << 13;
	
	public MotaVatThe motaTarget;

	public ModelConfigZombie infoEnemy;
	
	public GameObject colliderAttack;
	
	public GameObject colliderBody;
	
	public bool isRotCoin = true;

	public float kcLaoVao = 300f;

	public string nameStageAnimation = "<none>";

	/// <summary>
	/// Position saved at the start of a Defense-mode step; later in the same step, y is compared
	/// with it to pick the direction of the vertical raycasts.
	/// </summary>
	private float xOld = 0;
	private float yOld = 0;
	private float zOld = 0;

	void Awake() {
		skeletonAnimation = GetComponent<SkeletonAnimation>();

		motaChinhMinh = GetComponent<MotaVatThe>();
		armorCu = motaChinhMinh.armor;
		motaAttackCuaMinh = colliderAttack.GetComponent<MotaVatThe>();
		
		
		// idEnemy must be set before Awake runs, because it selects the stat row used for hp and
		// attack.
		infoEnemy = ControlConfigZombie.getData(idEnemy);
		
		// Awake uses the raw hp; only resetEnemy adds the hesoEnemy scaling.
		motaChinhMinh.hp = infoEnemy.getHp();
		motaChinhMinh.maxHp = infoEnemy.getHp();
		
		motaAttackCuaMinh.indexDam = infoEnemy.getAtk();
		
		// The attack collider stays off until a subclass turns it on for an attack.
		colliderAttack.SetActive(false);
		
		colliderBody.SetActive(true);

		kcLaoVao = UnityEngine.Random.Range(80, 700);

		skeletonAnimation.state.Complete += setOnEndAnimation;

		skeletonAnimation.state.Start += setOnStartAnimation;



		nameStageAnimation = skeletonAnimation.AnimationName;
		
		if (nameStageAnimation == null) {
			nameStageAnimation = "<none>";
		}
	}

	public void setOnEndAnimation(Spine.TrackEntry entry) {
		nameStageAnimation = "<none>";
	}

	public void setOnStartAnimation(Spine.TrackEntry entry) {
		nameStageAnimation = skeletonAnimation.state.ToString();

		if (nameStageAnimation == null) {
			nameStageAnimation = "<none>";
		}
	}

	public virtual void enemyXuatHien() {
	}

	public virtual void resetEnemy() {

		armorCu = motaChinhMinh.maxArmor;
		motaChinhMinh.armor = motaChinhMinh.maxArmor;

		// Scaled by hesoEnemy with int truncation: hp 100 and heso 0.5 give 100 + 50 = 150; heso
		// 0.33 gives 100 + 33.
		motaChinhMinh.hp = infoEnemy.getHp() + (int)(infoEnemy.getHp()*ControlModeGame.Instance.hesoEnemy);
		motaChinhMinh.maxHp = infoEnemy.getHp() + (int)(infoEnemy.getHp()*ControlModeGame.Instance.hesoEnemy);
		
		colliderAttack.SetActive(false);

		motaAttackCuaMinh.indexDam = infoEnemy.getAtk() + (int)(infoEnemy.getAtk()*ControlModeGame.Instance.hesoEnemy); 
		colliderBody.SetActive(true);

		kcLaoVao = UnityEngine.Random.Range(80, 700);
		
		isUpdateFollowTarget = true;
		
		isEnemyDie = false;
		isEnemyHit = false;
		isHitWaitRemove = false;
		isRight = false;
		hitIsRight = false;
		isTargetRight = false;
		isActivePhiVao = false;
		isActiveAttack = true;
		// Runs after hp is restored, so any checkChangeHpLess override sees full health.
		SendMessage("checkChangeHpLess");
		
		// Parks the pooled enemy at (-100, -100).
		transform.position = new Vector3(-100f, -100f, transform.position.z);
	}

	// Bat dau khi bi tao ra
	public void startCreateEnemy(Transform targetFollow, float xStart, float yStart) {

		this.targetFollow = targetFollow;
		// z is set from yStart, so an enemy placed higher gets a larger depth.
		transform.localPosition = new Vector3(xStart, yStart, yStart);

		SendMessage("setStartEnemy");
	}
	
	void FixedUpdate() {
		// Keeps the rigidbody awake every physics step.
		if (GetComponent<Rigidbody>().IsSleeping()) {
			GetComponent<Rigidbody>().WakeUp();
		}
		isHitWaitRemove = false;
		
		// Kiem tra target
		if (!isEnemyDie) {
			
			if (MainGamePlay.Instance.indexTypeCamp == ControlModeGame.Mode_Defense) {
				xOld = transform.position.x;
				yOld = transform.position.y;
				zOld = transform.position.z;
			}

			// A running knockback replaces all follow and attack logic until it ends.
			if (!isAddFore) {
				SendMessage("checkAllActive");
				
				if (!isEnemyHit && isUpdateFollowTarget) {
					updateFollowTarget();	
				}
			} else {
				updateAddFore();

			}
			

			if (MainGamePlay.Instance.indexTypeCamp == ControlModeGame.Mode_Defense) {
				Ray ray;
				RaycastHit hit;
				// Probes half the body width ahead in the facing direction; any layer-13 hit
				// starts an attack.
				if (isRight) {
					ray = new Ray(transform.position, transform.right);

					if (Physics.Raycast(ray, out hit, motaChinhMinh.widthVatThe/2f, layerMask)) {
						SendMessage("enemyActtack");
					}

				} else {
					ray = new Ray(transform.position, transform.right * -1);
					if (Physics.Raycast(ray, out hit, motaChinhMinh.widthVatThe/2f, layerMask)) {
						SendMessage("enemyActtack");
					}
				}

				Ray ray2;
				RaycastHit hit2;
				// Two rays, 20 units left and right of centre and 60 units long, are cast along
				// -forward when y fell during this step, and along forward when it rose; no ray is
				// cast if y did not change.
				if (yOld > transform.position.y) {
					ray = new Ray(new Vector3(transform.position.x - 20, transform.position.y, transform.position.z), transform.forward * -1);
					ray2 = new Ray(new Vector3(transform.position.x + 20, transform.position.y, transform.position.z), transform.forward * -1);

					if (Physics.Raycast(ray2, out hit2, 60, layerMask) || 
						Physics.Raycast(ray, out hit, 60, layerMask)) {
						SendMessage("enemyActtack");
					}
				} else if (yOld < transform.position.y) {
					ray = new Ray(new Vector3(transform.position.x - 20, transform.position.y, transform.position.z), transform.forward);
					ray2 = new Ray(new Vector3(transform.position.x + 20, transform.position.y, transform.position.z), transform.forward);

					if (Physics.Raycast(ray2, out hit2, 60, layerMask) || 
						Physics.Raycast(ray, out hit, 60, layerMask)) {
						SendMessage("enemyActtack");
					}
				}


			}

		} else {


			// Dead enemies still finish any knockback that is in progress.
			updateAddFore();

		}
	}
	
	public void setTargetAttack(Transform targetFollow) {


			// A MotaVatThe is looked for on the target first, then on its first child.
			if (targetFollow != null) {
				this.targetFollow = targetFollow;

				motaTarget = targetFollow.GetComponent<MotaVatThe>();
				if (motaTarget == null) {
					motaTarget = targetFollow.GetChild(0).GetComponent<MotaVatThe>();
				}
			} else if (MainGamePlay.Instance.indexTypeCamp == ControlModeGame.Mode_Defense) {
				
				// Defense picks a random defence unit (the int Range max is exclusive, so any
				// index from 0 to Count-1); with none left, it uses the end target.
				if (MainGamePlay.Instance.listVcDefence.Count > 0) {
					targetFollow = MainGamePlay.Instance.listVcDefence[UnityEngine.Random.Range(0, MainGamePlay.Instance.listVcDefence.Count)];
				} else {
					targetFollow = MainGamePlay.Instance.targetEndDeffect;
				}
				
				
				this.targetFollow = targetFollow;

				motaTarget = targetFollow.GetComponent<MotaVatThe>();
				if (motaTarget == null) {
					motaTarget = targetFollow.GetChild(0).GetComponent<MotaVatThe>();
				}
			}  else if (MainGamePlay.Instance.indexTypeCamp == ControlModeGame.Mode_Battlefield) {

				targetFollow = MainGamePlay.Instance.targetEndDeffect;

				this.targetFollow = targetFollow;
				motaTarget = targetFollow.GetComponent<MotaVatThe>();

			} else {
				targetFollow = MainGamePlay.Instance.controlPlayer.transform;

				this.targetFollow = targetFollow;
				motaTarget = targetFollow.GetComponent<MotaVatThe>();
			}
	}
	
	/// <summary>
	/// Starts the attack cooldown and marks the attack collider's MotaVatThe to deal damage; the
	/// base class does not check isActiveAttack here.
	/// </summary>
	public virtual void enemyActtack() {
		
		actionAttack();
		
		motaAttackCuaMinh.isGayDam = true;
	}
	
	
	public virtual void enemyFollowTarget() {
		
		// In the base class this only picks a target when none is set; subclasses add the
		// movement.
		if (targetFollow == null) {
			setTargetAttack(null);
		}
	}
	
	public virtual void checkAllActive() {
	}
	
	// Bi dan bang dan thuong
	public virtual void enemyHit() {
		// Stops any "activeAttack" coroutine started by name on this behaviour.
		StopCoroutine("activeAttack");
	}
	
	// Bi Danh Vao Giap
	public void enemyHitArmor() {
		SoundManager.Instance.e2HitBlock();
	}
	
	// Die
	public virtual void enemyDie() {
		colliderAttack.SetActive(false);
		
		// Hero 12 gets half again as many coins, using int division: 5 coins becomes 5 + 2 = 7.
		if (isRotCoin) {
			if (ConfigGame.getCurrentHeroId() == 12) {
				MainGamePlay.Instance.showCoinKillEnemy(coinKillEnemy+(coinKillEnemy/2), transform);
			} else {
				MainGamePlay.Instance.showCoinKillEnemy(coinKillEnemy, transform);
			}
		}

		if (idEnemy == 4) {
			SoundManager.Instance.e4die();
		} else {
			// Range(0, 6) yields 0 to 5; 0 goes to the default, so zbDie1 plays for 2 of the 6
			// values.
			switch (UnityEngine.Random.Range(0, 6))
			{
				case 1:
					SoundManager.Instance.zbDie1();
				break;
				case 2:
					SoundManager.Instance.zbDie2();
				break;
				case 3:
					SoundManager.Instance.zbDie3();
				break;
				case 4:
					SoundManager.Instance.zbDie4();
				break;
				case 5:
					SoundManager.Instance.zbDie5();
				break;
				
				default:
					SoundManager.Instance.zbDie1();
					break;
			}
		}

		if (MainGamePlay.Instance.indexTypeCamp == ControlModeGame.Mode_Exterminate) {
			MainGamePlay.Instance.checkEndExterminate();
		}
		MainGamePlay.Instance.countKillEnemyGame();
		
		MainGamePlay.Instance.listEnemyInMap.Remove(transform);
		colliderBody.SetActive(false);
		
		// Cancelling first keeps a repeated enemyDie from queuing two DestroyObject calls.
		CancelInvoke("DestroyObject");
		Invoke("DestroyObject", 3f);
		
		// Read after countKillEnemyGame, so every 40th kill drops an item of type 3 to 6.
		if (MainGamePlay.Instance.countKillEnemy%40 == 0) {
			MainGamePlay.Instance.createItemInGame(UnityEngine.Random.Range(3, 7), transform.localPosition.x, transform.localPosition.y);
		}
		
	}
	
	
	// xac nhan target
	public void updateFollowTarget() {
		
		// With no target, this asks for one and skips the range checks for this step.
		if(targetFollow == null) {

			SendMessage("enemyFollowTarget");
			return;
		}


		// A ranged enemy that has not yet fired, and is more than 150 units away on either axis,
		// uses a fixed 300-unit reach to trigger enemyBanLuoi; closer than that, the normal melee
		// test applies.
		if (isPhiVao && !isActivePhiVao) {
			if (Mathf.Abs(targetFollow.position.y- transform.position.y) > 150f || Mathf.Abs(targetFollow.position.x- transform.position.x) > 150f) {
				if (transform.position.x > targetFollow.position.x) {
					// Example: enemy x 1000, width 50 gives 650; a target at x 600 with width 50
					// reaches 650, so it fires.
					if (transform.position.x-motaChinhMinh.widthVatThe - 300 <= targetFollow.position.x + motaTarget.widthVatThe){
						SendMessage("enemyBanLuoi");
					} else {
						SendMessage("enemyFollowTarget");
					}
				} else if (transform.position.x <= targetFollow.position.x) {
					if (transform.position.x+motaChinhMinh.widthVatThe + 300 >= targetFollow.position.x-motaTarget.widthVatThe){
						SendMessage("enemyBanLuoi");
					} else {
						SendMessage("enemyFollowTarget");
					}
				}
			} else {

				// The target must lie strictly within haflHeightAttack + rangeYAttack vertically:
				// with rangeYAttack 10, dy must be under 30.
				if (targetFollow.position.y > transform.position.y - ConfigGameplayer.haflHeightAttack - rangeYAttack && targetFollow.position.y < transform.position.y + ConfigGameplayer.haflHeightAttack + rangeYAttack) {
				
					if (transform.position.x > targetFollow.position.x) {
						// Left-side gap test: x 500, width 40, range 60 gives 400, which attacks a
						// target whose x plus width is at least 400.
						if (transform.position.x-motaChinhMinh.widthVatThe - rangeXAttack <= targetFollow.position.x + motaTarget.widthVatThe){
							SendMessage("enemyActtack");
						} else {
							SendMessage("enemyFollowTarget");
						}
					} else if (transform.position.x <= targetFollow.position.x) {
						if (transform.position.x+motaChinhMinh.widthVatThe + rangeXAttack >= targetFollow.position.x-motaTarget.widthVatThe){
							SendMessage("enemyActtack");
						} else {
							SendMessage("enemyFollowTarget");
						}
					}
				} else {
					SendMessage("enemyFollowTarget");
				}
			}
		} else {

			
			if (targetFollow.position.y > transform.position.y - ConfigGameplayer.haflHeightAttack - rangeYAttack && targetFollow.position.y < transform.position.y + ConfigGameplayer.haflHeightAttack + rangeYAttack) {
			
				if (transform.position.x > targetFollow.position.x) {
					if (transform.position.x-motaChinhMinh.widthVatThe - rangeXAttack <= targetFollow.position.x + motaTarget.widthVatThe){
						SendMessage("enemyActtack");
					} else {
						SendMessage("enemyFollowTarget");
					}
				} else if (transform.position.x <= targetFollow.position.x) {
					if (transform.position.x+motaChinhMinh.widthVatThe + rangeXAttack >= targetFollow.position.x-motaTarget.widthVatThe){
						SendMessage("enemyActtack");
					} else {
						SendMessage("enemyFollowTarget");
					}
				}
			} else {
				SendMessage("enemyFollowTarget");
			}
		}
	}
	
	public virtual void checkChangeHpLess() {
	}
	
	
	void OnCollisionEnter(Collision col)
	{
		
		
	}
	
	void OnTriggerEnter (Collider col) {
		
		var motaVatThe = col.gameObject.GetComponent<MotaVatThe>();
		
		if (motaVatThe != null) {
			
			// listObjectBoQua lists enemies this projectile has already hit and must skip.
			if (motaVatThe.listObjectBoQua.Count > 0 && motaVatThe.listObjectBoQua.Contains(gameObject)) {
				return;
			}


			// A special projectile records this enemy, so it damages it only once.
			if(motaVatThe.isSpecial) {
				motaVatThe.listObjectBoQua.Add(gameObject);
			}
			
			switch (motaVatThe.typeVatThe)
			{
				case MotaVatThe.TYPE_VATTHE.AttackPlayer:
				case MotaVatThe.TYPE_VATTHE.AttackAll:
					{
						checkHit(motaVatThe);
						break;
					}

				default:
						break;
			}
			
		}
	}


	void OnTriggerStay(Collider col)
	{   
		var motaVatThe = col.gameObject.GetComponent<MotaVatThe>();
		// Only laser objects deal damage while staying inside the trigger; other attacks hit once
		// on entry.
		if (motaVatThe != null && motaVatThe.isLazeGun) {
			
			if (motaVatThe.listObjectBoQua.Count > 0 && motaVatThe.listObjectBoQua.Contains(gameObject)) {
				return;
			}


			if(motaVatThe.isSpecial) {
				motaVatThe.listObjectBoQua.Add(gameObject);
			}

			
			switch (motaVatThe.typeVatThe)
			{
				case MotaVatThe.TYPE_VATTHE.AttackPlayer:
				case MotaVatThe.TYPE_VATTHE.AttackAll:
					{
						checkHit(motaVatThe);
						break;
					}

				default:
						break;
			}
		}
	}

	void checkHit(MotaVatThe motaVatThe) {
		// phan hit dam
		if (motaVatThe.indexDam == 0) {
			return;
		}

		// Tao tieng khi chien dau
		if (motaVatThe.isVkPlayer && motaVatThe.isSoundVkTrung) {
			switch (ConfigGame.getCurrentHeroId())
			{
				case 1:
					SoundManager.Instance.bruceHit();
				break;
				case 2:
					SoundManager.Instance.dickHit();
				break;
				case 3:
					SoundManager.Instance.mayHit();
				break;
				case 4:
					SoundManager.Instance.drakeHit();
				break;
				case 5:
					SoundManager.Instance.jokerHit();
				break;
				case 6:
					SoundManager.Instance.terminatorHit();
				break;
				case 7:
					SoundManager.Instance.assasinHit();
				break;
				case 8:
					SoundManager.Instance.stormHit();
				break;
				case 9:
					SoundManager.Instance.untronHit();
				break;
				case 10:
					SoundManager.Instance.captainHit();
				break;
				case 11:
					SoundManager.Instance.minionHit();
				break;
				case 12:
					SoundManager.Instance.ironmanHit();
				break;
				case 13:
					SoundManager.Instance.roboAvenHit();
				break;
				case 14:
					SoundManager.Instance.thorHit();
				break;
				


				default:
					SoundManager.Instance.bruceHit();
					break;


			}

			// Clearing the flag makes each weapon object play its hit sound once.
			motaVatThe.isSoundVkTrung = false;
		}

		// Blood flies away from the shot: a projectile facing right gives hitIsRight false and a
		// positive x speed.
		if (motaVatThe.isRight) {
			hitIsRight = false;
		} else {
			hitIsRight = true;
		}

		for (int i = 0; i < 2; i++)
		{
			GameObject obj;


			if (MainGamePlay.Instance.listGiotMauT.Count > 0) {
				obj = MainGamePlay.Instance.listGiotMauT[0];
				MainGamePlay.Instance.listGiotMauT.RemoveAt(0);
			} else {
				obj = (GameObject)Instantiate(UnityEngine.Resources.Load("ItemEnemy/GiotMau"));
			}

			obj.SetActive(true);
			obj.transform.parent = MainGamePlay.Instance.parentGamePlay;
			var script = obj.GetComponent<ControlGiotMau>();
			if (!motaVatThe.isAoeDam) {
				// The int Range maxima are exclusive, so x speed is ±4000 to ±10000 and y speed is
				// 13000 to 17000.
				script.setupMoveBullet(transform.position.x, motaVatThe.transform.position.y+35, transform.position.z - 0.1f, (hitIsRight ? -1000 : 1000)*UnityEngine.Random.Range(4, 11), 1000*UnityEngine.Random.Range(13, 18), 0, 35);
			} else {
				script.setupMoveBullet(transform.position.x - 20, transform.position.y+65, transform.position.z - 0.1f, (hitIsRight ? -1000 : 1000)*UnityEngine.Random.Range(4, 11), 1000*UnityEngine.Random.Range(13, 18), 0, 65);
			}
		}
		
		// While armor is above 0 it takes the whole hit and hp is untouched: armor 5 hit for 20
		// becomes -15, and only the next hit reaches hp.
		if (motaChinhMinh.armor > 0) {

			if (motaVatThe.timeLucDay > 0 && motaVatThe.lucDayLai.x > 0) {
				// The push direction follows the projectile's facing: +1 when it faces right,
				// otherwise -1.
				setForeDay(motaVatThe.lucDayLai*(motaVatThe.isRight ? 1 : -1), motaVatThe.timeLucDay);
			}

			
			motaChinhMinh.armor = motaChinhMinh.armor-motaVatThe.indexDam;
			SendMessage("enemyHitArmor");
			
			
			GameObject obj;
			if (MainGamePlay.Instance.listEffectGunT.Count > 0) {
				obj = MainGamePlay.Instance.listEffectGunT[0];
				MainGamePlay.Instance.listEffectGunT.RemoveAt(0);
				obj.SetActive(true);
			} else {
				obj = (GameObject)Instantiate(UnityEngine.Resources.Load("Effect/EffectGunHit"));
			}
			
			
			var script = obj.GetComponent<AutoHideAnim>();
			script.transform.parent = MainGamePlay.Instance.parentGamePlay;

			if (!motaVatThe.isAoeDam) {
				script.startAnim("blood2", motaVatThe.transform.position.x, motaVatThe.transform.position.y+35f, transform.position.z - 1f, !motaVatThe.isRight);
			} else {
				script.startAnim("blood1", transform.position.x-20, transform.position.y+65f, transform.position.z - 1f, motaVatThe.isRight);
			}

		} else {
			

			// tileCrit is a percentage: Range(0, 100) gives 0 to 99, so tileCrit 25 doubles the
			// damage on 25 of the 100 values.
			if (motaVatThe.tileCrit > 0) {
				if (UnityEngine.Random.Range(0, 100) < motaVatThe.tileCrit) {
					motaChinhMinh.hp = motaChinhMinh.hp-(motaVatThe.indexDam*2);
					MainGamePlay.Instance.createX2Dam(transform.position.x, transform.position.y+ motaChinhMinh.heightVatThe, transform.position.z);
				} else {
					motaChinhMinh.hp = motaChinhMinh.hp-(motaVatThe.indexDam);
				}

			} else {
				motaChinhMinh.hp = motaChinhMinh.hp-(motaVatThe.indexDam);
			}


			if (motaChinhMinh.hp <= 0) {
				
				// The projectile decides whether the kill drops coins; this must be set before
				// enemyDie reads isRotCoin.
				isRotCoin = motaVatThe.isRotTien;
				
				SendMessage("enemyDie");
				
				if (motaVatThe.isLazeGun) {
					// A laser's MotaVatThe sits two levels below the object that holds LazeEffect.
					motaVatThe.transform.parent.parent.GetComponent<LazeEffect>().isChangeLaze = false;
				}

				// Enemies 7 and 9 are not pushed back by hits on hp; the armor branch above has no
				// such check.
				if (idEnemy != 7 && idEnemy != 9 &&  motaVatThe.timeLucDay > 0 && motaVatThe.lucDayLai.x > 0) {
					setForeDay(motaVatThe.lucDayLai*(motaVatThe.isRight ? 1 : -1), motaVatThe.timeLucDay);
				}
				
			} else {
				SendMessage("enemyHit");
				if (idEnemy != 7 && idEnemy != 9 && motaVatThe.timeLucDay > 0 && motaVatThe.lucDayLai.x > 0) {
					setForeDay(motaVatThe.lucDayLai*(motaVatThe.isRight ? 1 : -1), motaVatThe.timeLucDay);
				}
			}				
			

			GameObject obj;
			if (MainGamePlay.Instance.listEffectGunT.Count > 0) {
				obj = MainGamePlay.Instance.listEffectGunT[0];
				MainGamePlay.Instance.listEffectGunT.RemoveAt(0);
				obj.SetActive(true);
			} else {
				obj = (GameObject)Instantiate(UnityEngine.Resources.Load("Effect/EffectGunHit"));
			}

			var script = obj.GetComponent<AutoHideAnim>();
			script.transform.parent = MainGamePlay.Instance.parentGamePlay;


			if (!motaVatThe.isAoeDam) {
				script.startAnim("blood2", motaVatThe.transform.position.x, motaVatThe.transform.position.y+35f, transform.position.z - 1f, !motaVatThe.isRight);
			} else {
				script.startAnim("blood1", transform.position.x-20, transform.position.y+65f, transform.position.z - 1f, motaVatThe.isRight);
			}
		}
		


		
		if (motaVatThe.isDestroy) {
			// indexCountXuyen counts the pierces left: with 2, the projectile passes through two
			// enemies and is destroyed on the third.
			if (motaVatThe.indexCountXuyen <= 0) {
				Destroy(motaVatThe.gameObject);
				motaVatThe.indexDam = 0;
			} else {
				motaVatThe.indexCountXuyen--;
				motaVatThe.listObjectBoQua.Add(gameObject);
				
			}
			
		} else {
			
			// Once a non-destroying projectile has no pierces left, it may be hidden, and a
			// laser's isChangeLaze is set back to true.
			if (motaVatThe.indexCountXuyen > 0) {
				motaVatThe.indexCountXuyen--;
				motaVatThe.listObjectBoQua.Add(gameObject);
			} else {
				if (motaVatThe.isHideCollider) {
					motaVatThe.gameObject.SetActive(false);
				}

				if (motaVatThe.isLazeGun) {
					motaVatThe.transform.parent.parent.GetComponent<LazeEffect>().isChangeLaze = true;
				}
			}
			
		}
	}
	
	
	void DestroyObject () {
		
		// Resets and deactivates the enemy, then returns it to the pool list for its id; ids
		// outside 1 to 9 are only deactivated.
		SendMessage("resetEnemy");
		gameObject.SetActive(false);

		switch (idEnemy)
		{
			case 1:
				MainGamePlay.Instance.listE1.Add(gameObject);
			break;
			case 2:
				MainGamePlay.Instance.listE2.Add(gameObject);
			break;
			case 3:
				MainGamePlay.Instance.listE3.Add(gameObject);
			break;
			case 4:
				MainGamePlay.Instance.listE4.Add(gameObject);
			break;
			case 5:
				MainGamePlay.Instance.listE5.Add(gameObject);
			break;
			case 6:
				MainGamePlay.Instance.listE6.Add(gameObject);
			break;
			case 7:
				MainGamePlay.Instance.listE7.Add(gameObject);
			break;
			case 8:
				MainGamePlay.Instance.listE8.Add(gameObject);
			break;
			case 9:
				MainGamePlay.Instance.listE9.Add(gameObject);
			break;
			
			default:
					break;
		}

	}

	void actionAttack() {
		isActiveAttack = false;
		// isActiveAttack stays false for timeActiveAttack seconds, 0.5 by default.
		Invoke("activeIsAttack", timeActiveAttack);
	}
	void activeIsAttack() {
		isActiveAttack = true;
	}

	#region Day enemy

	bool isAddFore = false;
	private Vector2 foreLuc;

		// day ve phia sau
	float countTimeDayLui = 0f;
	float timeDay = 0.5f;
	/// <summary>
	/// A new push replaces any running one and restarts its timer.
	/// </summary>
	public void setForeDay(Vector2 foreLuc, float timeDay) {

			isAddFore = true;
			
			this.foreLuc = foreLuc;
			countTimeDayLui = 0f;
			this.timeDay = timeDay;

	}

	public void updateAddFore() {

		if (isAddFore) {
			countTimeDayLui += UnityEngine.Time.deltaTime;
			if (countTimeDayLui >= timeDay) {
				countTimeDayLui = timeDay;
				isAddFore = false;
			}

			// Moves foreLuc.x/timeDay units per second in local space, about foreLuc.x in total:
			// 200 over 0.5 s gives 400 per second. Time.deltaTime returns the fixed step inside
			// FixedUpdate.
			transform.Translate(foreLuc.x*Time.deltaTime/timeDay, 0, 0);
		}
	}
	#endregion
	
}
