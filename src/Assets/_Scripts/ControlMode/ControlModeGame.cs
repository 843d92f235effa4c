/*
 * Drives enemy spawning in waves, as a scene singleton. Start builds a queue of enemy ids from the
 * highest id in the map's list. After two seconds it starts a repeating spawn timer. Each tick
 * takes the front id, reuses a pooled enemy from MainGamePlay or loads one, then places it and
 * sets what it attacks. When a wave's spawn count is reached, the timer is cancelled and restarted
 * after a pause, and the wave size and intervals are changed. An empty queue is refilled with a
 * fixed cycle, so spawning runs until playerDieStopCreate cancels the timers.
 */
using System.Collections.Generic;
using UnityEngine;


public class ControlModeGame : MonoBehaviour
{
	/// <summary>
	/// Mode ids, compared against MainGamePlay.Instance.indexTypeCamp; only Defense, Battlefield
	/// and EndLess change behaviour here, and the others take the default branches.
	/// </summary>
	public const int Mode_Exterminate = 1;
	public const int Mode_Survival = 2;
	public const int Mode_Defense = 3;
	public const int Mode_Battlefield = 4;
	public const int Mode_EndLess = 5;
	/// <summary>
	/// Only the last element is read, as the highest enemy id, so the list must be non-empty and in
	/// ascending order for that to hold.
	/// </summary>
	public List<int> listIdEnemyTrongMap;
	/// <summary>
	/// Pause before the next wave restarts; read when a wave ends, before it is recomputed, so each
	/// pause uses the value from the previous wave end.
	/// </summary>
	public float timeKcWave = 2f;
	/// <summary>
	/// Interval of the repeating spawn timer, read each time createEnemyForListXH starts it.
	/// </summary>
	public float timeSpawmE = 0.3f;
	public int indexWave;
	/// <summary>
	/// FIFO queue of enemy ids: spawning removes index 0, and the xuatHien and vongTuanHoan methods
	/// append to the end.
	/// </summary>
	public List<int> listIdEnemyXh = new List<int>();
	/// <summary>
	/// Working value for the next pause; copied into timeKcWave at the end of each wave.
	/// </summary>
	public float kc2Wave = 2f;

	/// <summary>
	/// Number of spawns that makes up the current wave; it grows 2, 3, 5, then with indexWave,
	/// capped at 20.
	/// </summary>
	public int indexEnemyWave = 2;
	private static ControlModeGame instance;

	public static ControlModeGame Instance
	{
		get {
			if (instance == null) {
			}
			return ControlModeGame.instance;
		}
	}

	/// <summary>
	/// Reset to 0 in Start and only raised once the wave size is capped, by 0.1 per wave, up to
	/// 9999999.
	/// </summary>
	public float hesoEnemy;



	void Awake ()
	{ 
		// The newest instance wins: an earlier one's whole GameObject is destroyed, so Instance
		// points at the most recent Awake.
		if (instance != null) {
			Destroy (instance.gameObject);
		}
		instance = this; 
	}


	/// <summary>
	/// Needs a non-empty listIdEnemyTrongMap; an empty one makes the index Count - 1 throw
	/// ArgumentOutOfRangeException.
	/// </summary>
	void Start ()
	{
		hesoEnemy = 0;
		if (ConfigGame.isEndlessMode) {
			listIdEnemyTrongMap = new List<int> () { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
		} else {
			listIdEnemyTrongMap = ConfigGame.getDataCampaignUtils ().infoDetailCampaign.idZombie;
		}


		// These starting values give a 0.3 s interval for the first wave and a 3 s pause after it.
		timeKcWave = 3;
		timeSpawmE = 0.3f;

		indexWave = 0;
		xuatHienE1 ();

		// The intro sets add up: with highest id 4 the queue gets E1 to E4, 5 + 5 + 9 + 8 = 27
		// ids; endless mode's list ends in 9, so all nine sets give 93 ids.
		if (listIdEnemyTrongMap [listIdEnemyTrongMap.Count - 1] > 1) {
			xuatHienE2 ();
		}
		if (listIdEnemyTrongMap [listIdEnemyTrongMap.Count - 1] > 2) {
			xuatHienE3 ();
		}
		if (listIdEnemyTrongMap [listIdEnemyTrongMap.Count - 1] > 3) {
			xuatHienE4 ();
		}
		if (listIdEnemyTrongMap [listIdEnemyTrongMap.Count - 1] > 4) {
			xuatHienE5 ();
		}
		if (listIdEnemyTrongMap [listIdEnemyTrongMap.Count - 1] > 5) {
			xuatHienE6 ();
		}
		if (listIdEnemyTrongMap [listIdEnemyTrongMap.Count - 1] > 6) {
			xuatHienE7 ();
		}
		if (listIdEnemyTrongMap [listIdEnemyTrongMap.Count - 1] > 7) {
			xuatHienE8 ();
		}
		if (listIdEnemyTrongMap [listIdEnemyTrongMap.Count - 1] > 8) {
			xuatHienE9 ();
		}
		// The first wave starts two seconds in, using the literal 2 rather than timeKcWave.
		Invoke ("createEnemyForListXH", 2);
	}

	void Update ()
	{

	}

	void setupModeMap ()
	{
	}


	void spawmEnemyModeExterminate ()
	{
	}

	/// <summary>
	/// Spawns made in the current wave; compared with indexEnemyWave and reset to 0 when a wave
	/// ends.
	/// </summary>
	public int countCreateEnemy;

	/// <summary>
	/// Called repeatedly by InvokeRepeating; each call spawns at most one enemy and may end the
	/// wave.
	/// </summary>
	void createEnemyExterminate ()
	{
		// Refills before the crowd check, so an empty queue is filled even on ticks that spawn
		// nothing; highest id 1 uses the ten-enemy cycle, and anything else goes through
		// vongTuanHoanE2.
		if (listIdEnemyXh.Count <= 0) {
			int index = listIdEnemyTrongMap [listIdEnemyTrongMap.Count - 1];
			switch (index) {
			case 1:
				vongTuanHoanE1 ();
				break;
			default:
				vongTuanHoanE2 ();
				break;
			}
		}


		// With more than 25 enemies alive the tick is skipped: nothing is removed from the queue
		// and the count does not advance, so the wave lasts longer.
		if (MainGamePlay.Instance.listEnemyInMap.Count > 25) {
			return;
		}

		// Chooses the side: true spawns from the right. Defense always uses the right.
		switch (MainGamePlay.Instance.indexTypeCamp) {
		case Mode_Defense:
			createEnemy (listIdEnemyXh [0], true);
			break;

		case Mode_Battlefield:
			// Random.Range on ints excludes the upper bound, so 0 to 39 out of 0 to 99 gives a 40%
			// chance of spawning on the left.
			if (Random.Range (0, 100) < 40) {
				createEnemy (listIdEnemyXh [0], false);
			} else {
				createEnemy (listIdEnemyXh [0], true);
			}
			break;

		default:
			// Random.Range(0, 2) returns 0 or 1, so each side has an even chance.
			createEnemy (listIdEnemyXh [0], Random.Range (0, 2) == 0 ? true : false);
			break;
		}
		listIdEnemyXh.RemoveAt (0);
		countCreateEnemy++;
		// Wave end: the tick timer stops, and the next wave is scheduled with the current
		// timeKcWave before that value is recomputed below.
		if (countCreateEnemy >= indexEnemyWave) {
			countCreateEnemy = 0;
			indexWave++;
			CancelInvoke ("createEnemyExterminate");
			Invoke ("createEnemyForListXH", timeKcWave);
			// Wave sizes: the first wave ends at indexWave 1 with size 2, giving 3; the second
			// gives 5; then 5 holds until indexWave passes 10.
			if (indexEnemyWave == 2) {
				indexEnemyWave = 3;
			} else if (indexEnemyWave == 3) {
				indexEnemyWave = 5;
			} else if (indexWave > 10) {
				// Integer division grows the size by one every five waves: at indexWave 15 it is 5
				// + 5 / 5 = 6, and at 85 it is 20.
				indexEnemyWave = 5 + (indexWave - 10) / 5;
				// From indexWave 90, 5 + 80 / 5 = 21 is held at 20, and each later wave raises
				// hesoEnemy by 0.1 instead.
				if (indexEnemyWave > 20) {
					indexEnemyWave = 20;
					hesoEnemy += 0.1f;
					if (hesoEnemy > 9999999f) {
						hesoEnemy = 9999999f;
					}
				}
			}
			// Both shrink by 0.05 per wave: at indexWave 4, kc2Wave is 1.8 and timeSpawmE is 1.3.
			kc2Wave = 2 - indexWave * 0.05f;
			timeSpawmE = 1.5f - indexWave * 0.05f;

			// Day 1 and day 2 outside endless mode use a fixed 1 s interval and a pause that falls
			// 0.3 per wave, such as 5 - 3 * 0.3 = 4.1 at indexWave 3; these branches skip the
			// lower bounds set below.
			if (ConfigGame.getDay () == 1 && MainGamePlay.Instance.indexTypeCamp != Mode_EndLess) {
				timeSpawmE = 1f;
				kc2Wave = 5 - indexWave * 0.3f;
			} else if (ConfigGame.getDay () == 2 && MainGamePlay.Instance.indexTypeCamp != Mode_EndLess) {
				kc2Wave = 4 - indexWave * 0.3f;
				timeSpawmE = 1f;
			} else {
				// Lower bounds: kc2Wave reaches 1 and timeSpawmE reaches 0.5 at indexWave 20, and
				// both stay there.
				if (kc2Wave < 1f) {
					kc2Wave = 1f;
				}
				if (timeSpawmE < 0.5f) {
					timeSpawmE = 0.5f;
				}
			}
			timeKcWave = kc2Wave;
		}
	}

	/// <summary>
	/// Spawns one enemy of the given id, reusing a pooled instance when possible and registering it
	/// in listEnemyInMap.
	/// </summary>
	void createEnemy (int idEnemy, bool isRight)
	{
		GameObject enemyCreate = null;
		float xCreate = 0;
		// Each id has its own pool list on MainGamePlay; the first entry is taken and removed, and
		// ids without a case are never pooled.
		switch (idEnemy) {
		case 1:
			if (MainGamePlay.Instance.listE1.Count > 0) {
				enemyCreate = MainGamePlay.Instance.listE1 [0];
				MainGamePlay.Instance.listE1.RemoveAt (0);
			} 
			xCreate = -100;
			break;
		case 2:
			if (MainGamePlay.Instance.listE2.Count > 0) {
				enemyCreate = MainGamePlay.Instance.listE2 [0];
				MainGamePlay.Instance.listE2.RemoveAt (0);
			} 
			xCreate = -100;
			break;
		case 3:
			if (MainGamePlay.Instance.listE3.Count > 0) {
				enemyCreate = MainGamePlay.Instance.listE3 [0];
				MainGamePlay.Instance.listE3.RemoveAt (0);
			} 
			xCreate = -100;
			break;
		case 4:
			if (MainGamePlay.Instance.listE4.Count > 0) {
				enemyCreate = MainGamePlay.Instance.listE4 [0];
				MainGamePlay.Instance.listE4.RemoveAt (0);
			} 
			xCreate = -100;
			break;
		case 5:
			if (MainGamePlay.Instance.listE5.Count > 0) {
				enemyCreate = MainGamePlay.Instance.listE5 [0];
				MainGamePlay.Instance.listE5.RemoveAt (0);
			} 
			xCreate = -100;
			break;
		case 6:
			if (MainGamePlay.Instance.listE6.Count > 0) {
				enemyCreate = MainGamePlay.Instance.listE6 [0];
				MainGamePlay.Instance.listE6.RemoveAt (0);
			} 
			xCreate = -100;
			break;
		case 7:
			if (MainGamePlay.Instance.listE7.Count > 0) {
				enemyCreate = MainGamePlay.Instance.listE7 [0];
				MainGamePlay.Instance.listE7.RemoveAt (0);
			} 
			xCreate = -100;
			break;
		case 8:
			if (MainGamePlay.Instance.listE8.Count > 0) {
				enemyCreate = MainGamePlay.Instance.listE8 [0];
				MainGamePlay.Instance.listE8.RemoveAt (0);
			} 
			xCreate = -100;
			break;
		case 9:
			if (MainGamePlay.Instance.listE9.Count > 0) {
				enemyCreate = MainGamePlay.Instance.listE9 [0];
				MainGamePlay.Instance.listE9.RemoveAt (0);
			} 
			// Id 9 uses +100, so its spawn points lie 100 inside the camera's edges instead of 100
			// outside them.
			xCreate = 100;
			break;
		default:
			xCreate = -100;
			break;
		}
		// An empty pool loads the prefab at Resources path "Enemy/E" plus the id; pooled objects
		// are only reactivated.
		if (enemyCreate == null) {
			enemyCreate = Instantiate (Resources.Load ("Enemy/E" + idEnemy)) as GameObject;
		} else {
			enemyCreate.SetActive (true);
		}
		AbstractEnemy enemyCompoen = enemyCreate.GetComponent<AbstractEnemy> ();
		enemyCreate.transform.parent = MainGamePlay.Instance.parentGamePlay;
		// Left spawns start at camera x plus xCreate, and right spawns at camera x plus wCamera
		// minus xCreate. The integer Random.Range picks a y from endMoveBot up to but not
		// including yMaxCamera.
		if (!isRight) {
			enemyCompoen.startCreateEnemy (MainGamePlay.Instance.controlPlayer.transform, CameraShake.Instance.camTransform.position.x + xCreate, Random.Range ((int)ConfigGameplayer.endMoveBot, (int)ConfigGameplayer.yMaxCamera));

		} else {
			enemyCompoen.startCreateEnemy (MainGamePlay.Instance.controlPlayer.transform, CameraShake.Instance.camTransform.position.x + ConfigGameplayer.wCamera - xCreate, Random.Range ((int)ConfigGameplayer.endMoveBot, (int)ConfigGameplayer.yMaxCamera));

		}
		// Defense sends the enemy at a random entry of listVcDefence, or at targetEndDeffect when
		// that list is empty. Battlefield always uses targetEndDeffect, and other modes use the
		// player.
		if (MainGamePlay.Instance.indexTypeCamp == Mode_Defense) {

			if (MainGamePlay.Instance.listVcDefence.Count > 0) {
				int indexVc = Random.Range (0, MainGamePlay.Instance.listVcDefence.Count);
				enemyCompoen.setTargetAttack (MainGamePlay.Instance.listVcDefence [indexVc]);
			} else {
				enemyCompoen.setTargetAttack (MainGamePlay.Instance.targetEndDeffect);
			}
		} else if (MainGamePlay.Instance.indexTypeCamp == Mode_Battlefield) {
			enemyCompoen.setTargetAttack (MainGamePlay.Instance.targetEndDeffect);
		} else {
			enemyCompoen.setTargetAttack (MainGamePlay.Instance.controlPlayer.transform);

		}
		// This list is what the 25-enemy check in createEnemyExterminate counts.
		MainGamePlay.Instance.listEnemyInMap.Add (enemyCompoen.transform);
	}


	/// <summary>
	/// Starts the wave's repeating spawns; the first one comes after one timeSpawmE interval.
	/// </summary>
	void createEnemyForListXH ()
	{

		InvokeRepeating ("createEnemyExterminate", timeSpawmE, timeSpawmE);
	}

	#region  SPAWM ENEMY

	/// <summary>
	/// Intro sets appended once by Start, in ascending order up to the map's highest id.
	/// </summary>
	void xuatHienE1 ()
	{
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
	}

	void xuatHienE2 ()
	{
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
	}



	void xuatHienE3 ()
	{
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
	}


	void xuatHienE4 ()
	{
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
	}

	void xuatHienE5 ()
	{
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
	}

	void xuatHienE6 ()
	{
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (3);
	}


	void xuatHienE7 ()
	{
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (1);
	}

	void xuatHienE8 ()
	{


		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (6);
	}


	void xuatHienE9 ()
	{


		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (9);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (1);



		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);

	}
	#endregion


	#region VONG TUAN HOAN
	/// <summary>
	/// Chooses the refill cycle by the highest id; ids above 9 fall back to the E9 cycle.
	/// </summary>
	void vongTuanHoanE2 ()
	{
		int index =listIdEnemyTrongMap [listIdEnemyTrongMap.Count - 1];
		switch (index) {
		case 1:
			vongTuanHoanE1 ();
			break;
		case 2:
			vongTuanHoanE22 ();
			break;
		case 3:
			vongTuanHoanE3 ();
			break;
		case 4:
			vongTuanHoanE4 ();
			break;
		case 5:
			vongTuanHoanE5 ();
			break;
		case 6:
			vongTuanHoanE6 ();
			break;
		case 7:
			vongTuanHoanE7 ();
			break;
		case 8:
			vongTuanHoanE8 ();
			break;
		case 9:
			vongTuanHoanE9 ();
			break;
		default:
			vongTuanHoanE9 ();
			break;
		}


	}




	/// <summary>
	/// Refill cycles grow with the highest id: 10 ids here, 15 for E22, 20 for E3 and E4, 25, 30,
	/// 35, 35, then 110 for E9.
	/// </summary>
	void vongTuanHoanE1 ()
	{

		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);

	}

	void vongTuanHoanE22 ()
	{

		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (2);

	}



	void vongTuanHoanE3 ()
	{

		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (3);
	}


	void vongTuanHoanE4 ()
	{
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
	}

	void vongTuanHoanE5 ()
	{
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (3);
	}

	void vongTuanHoanE6 ()
	{

		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (1);
	}


	void vongTuanHoanE7 ()
	{

		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (1);
	}


	void vongTuanHoanE8 ()
	{

		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (8);
	}


	void vongTuanHoanE9 ()
	{

		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (9);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (9);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (9);

		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (2);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (3);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (9);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (4);
		listIdEnemyXh.Add (1);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (5);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (6);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (9);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (7);
		listIdEnemyXh.Add (8);
		listIdEnemyXh.Add (9);

	}
	#endregion




	/// <summary>
	/// Cancels both the repeating spawn and any pending wave restart; without the second cancel, a
	/// scheduled restart would start spawning again.
	/// </summary>
	public void playerDieStopCreate ()
	{
		Debug.Log ("------------playerDieStopCreate");
		CancelInvoke ("createEnemyExterminate");
		CancelInvoke ("createEnemyForListXH");
	}

}
