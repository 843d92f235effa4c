/*
 * Rank popup. It finds the player's current rank from the saved zombie kill count, shows that
 * rank's title, icon and two coin rewards, and shows the next rank beside it with the kills still
 * needed. At the top rank, the next side repeats the current rank and its rewards read "Coming
 * soon".
 */
using UnityEngine;

public class RankPopupManager : MonoBehaviour {
	public tk2dTextMesh txtCur_Title;
	public tk2dTextMesh txtCur_Coin1;
	public tk2dTextMesh txtCur_Coin2;
	public tk2dSprite 	iconCur;

	public tk2dTextMesh txtNext_Title;
	public tk2dTextMesh txtNext_Coin1;
	public tk2dTextMesh txtNext_Coin2;
	public tk2dSprite 	iconNext;

	public tk2dTextMesh txtMission;


	/// <summary>
	/// This keeps its previous value, 0 on first use, when the kill count meets no threshold in the
	/// search below.
	/// </summary>
	int indexMission;

	// Use this for initialization
	void Start () {
		InitInfo (SaveLoadStateGame.Instance ().dataStateGame.soZombieDaGiet);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void InitInfo(int _currKillEnemy)
	{
		// The search scans from the highest threshold down and stops at the first one met. With
		// thresholds [0, 100, 500] and 250 kills, index 2 fails and index 1 matches, so
		// indexMission becomes 1.
		for (int i = Config.listRank_Mission.Count -1; i>=0; i--) 
		{
			if(_currKillEnemy >= Config.listRank_Mission[i])
			{
				indexMission = i;
				break;
			}
		}



        // This branch runs only when a next rank exists, because it reads index indexMission + 1
        // from every rank list.
        if (indexMission < Config.listRank_Mission.Count - 1)
        {
            txtMission.gameObject.SetActive(true);

            // The current kills and the next threshold are wrapped in inline ^C colour codes.
            txtMission.text = "KILL ^CFEEA76FF" + _currKillEnemy + "/" + Config.listRank_Mission[indexMission + 1] + "^CFFFFFFFF ZOMBIES TO UPGRADE"; ;
            txtCur_Title.text = Config.listRank_Title[indexMission];



            // The vi-VN culture with N0 uses dots as thousands separators, so 12000 is shown as
            // "12.000".
            txtCur_Coin1.text = Config.listRank_RewardsCoin_1[indexMission].ToString("N0", new System.Globalization.CultureInfo("vi-VN"));
            txtCur_Coin2.text = Config.listRank_RewardsCoin_2[indexMission].ToString("N0", new System.Globalization.CultureInfo("vi-VN"));
            // Rank sprites are numbered from 1, so list index 0 shows quanham_1.
            iconCur.SetSprite("quanham_" + (indexMission + 1));

            txtNext_Title.text = Config.listRank_Title[indexMission + 1];
            txtNext_Coin1.text = Config.listRank_RewardsCoin_1[indexMission + 1].ToString("N0", new System.Globalization.CultureInfo("vi-VN"));
            txtNext_Coin2.text = Config.listRank_RewardsCoin_2[indexMission + 1].ToString("N0", new System.Globalization.CultureInfo("vi-VN"));



            iconNext.SetSprite("quanham_" + (indexMission + 2));
        }
        else
        {
            txtMission.gameObject.SetActive(false);

            txtCur_Title.text = Config.listRank_Title[indexMission];
			txtCur_Coin1.text = Config.listRank_RewardsCoin_1[indexMission].ToString("N0", new System.Globalization.CultureInfo("vi-VN"));
			txtCur_Coin2.text = Config.listRank_RewardsCoin_2[indexMission].ToString("N0", new System.Globalization.CultureInfo("vi-VN"));
            iconCur.SetSprite("quanham_" + (indexMission + 1));

            // At the top rank the next panel repeats the current title and icon.
            txtNext_Title.text = Config.listRank_Title[indexMission];
            txtNext_Coin1.text = "Coming soon";
            txtNext_Coin2.text = "Coming soon";

            iconNext.SetSprite("quanham_" + (indexMission + 1));
        }
	}
}
