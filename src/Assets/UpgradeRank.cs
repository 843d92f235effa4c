/*
 * Rank-up screen. Start finds the highest rank whose kill threshold the saved zombie count meets.
 * InitInfo then fills the icons, rewards and title for that index and keeps it, so
 * FinishedUpgradeRank can pass it on to MapSceenControlScript.
 */
using UnityEngine;
public class UpgradeRank : MonoBehaviour
{
	int indexCurrRank;
	public tk2dSprite icon1;
	public tk2dSprite icon2;
	public tk2dSprite iconNext;
	public tk2dTextMesh txtCoin1;
	public tk2dTextMesh txtCoin2;
	public tk2dTextMesh txtNextTitle;
	// Use this for initialization
	void Start ()
	{
		// This stays 0 when the kill count meets no threshold.
		int indexMission = 0;
		
		int currKillEnemy = SaveLoadStateGame.Instance().dataStateGame.soZombieDaGiet;
		
		for (int i = Config.listRank_Mission.Count - 1; i >= 0; i--) 
		{
			if (currKillEnemy >= Config.listRank_Mission [i]) {
				indexMission = i;
				break;
			}
		}
  		InitInfo(indexMission);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void InitInfo(int _indexCurrRank) {
		indexCurrRank = _indexCurrRank;

		// Unlike RankPopupManager, this uses the raw index for sprite names. Index 2 shows
		// quanham_2 with quanham_3 as the next icon, while the rewards and title come from list
		// position 2.
		icon1.SetSprite("quanham_" +(_indexCurrRank));
		icon2.SetSprite("quanham_" +(_indexCurrRank));
		iconNext.SetSprite("quanham_" +(_indexCurrRank+1));

		txtCoin1.text = Config.listRank_RewardsCoin_1 [_indexCurrRank].ToString ("N0", new System.Globalization.CultureInfo("vi-VN"));
		txtCoin2.text = Config.listRank_RewardsCoin_2 [_indexCurrRank].ToString ("N0", new System.Globalization.CultureInfo("vi-VN"));

		txtNextTitle.text = Config.listRank_Title [_indexCurrRank];
    }

	public void FinishedUpgradeRank()
	{
		// The index passed is the one stored by the last InitInfo call.
		MapSceenControlScript.Instance.FinishedUpgradeRank (indexCurrRank);
	}
}
