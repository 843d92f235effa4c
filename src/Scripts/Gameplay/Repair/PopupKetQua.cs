/*
 * End-of-level result popup. setKq records the kills, hides the player controls, picks win or lose
 * visuals and fills the health, kill, bonus, gold and gem texts. It then slides the panel in from
 * above and sets Time.timeScale to 0 once the slide ends. The button handlers play a click sound
 * and load another scene or request a rewarded video.
 */
using UnityEngine;

public class PopupKetQua : MonoBehaviour
{
	public tk2dTextMesh txtHealth;

	public tk2dTextMesh txtKills;

	public tk2dTextMesh txtBonus;

	public tk2dTextMesh txtGold;

	public tk2dTextMesh txtGem;

	public tk2dTextMesh txtContinue;

	public tk2dSprite sprieRank;

	public tk2dSprite titleSprite;

	private bool isWin;

	public int soTienHoanThanh;

	public GameObject btnsFail;

	public GameObject btnsComp;

	public GameObject btnX2Reward;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void showThatBai()
	{
		titleSprite.SetSprite("txtThua");
	}

	private void showThang()
	{
		titleSprite.SetSprite("txtThang");
	}

	public void setKq(int hp, int maxHp, int kill, bool isWin)
	{
		// The x2 button shows only if AdVideo reports a video ready at the moment the popup opens.
		if (AdVideo.Instance.IsVideoAdReady)
		{
			btnX2Reward.SetActive(true);
		}
		else
		{
			btnX2Reward.SetActive(false);
		}
		ConfigGame.addSoZombieDaGietTrongGame(kill);
		this.isWin = isWin;
		MainGamePlay.Instance.btnControlPlayer.SetActive(false);
		// Stays 0 on a loss, so the health text then reads 0%.
		float tileMau = 0f;
		if (isWin)
		{
			SoundManager.Instance.resultWin();
			btnsComp.SetActive(true);
			btnsFail.SetActive(false);
			showThang();
			// Rank comes from health left. Full health gives S and double coins, at least 60%
			// gives A and half again, less gives B and the base reward; gems are the base amount
			// in every win. Example: base 150 coins and 70 of 100 HP give 0.7, rank A, 150 + 75 =
			// 225. With maxHp 0 and hp above 0 the ratio is infinity, ranked S.
			tileMau = (float)hp / maxHp;
			if (tileMau >= 1f)
			{
				sprieRank.SetSprite("iconS");
				txtBonus.text = "100%";
				// Each read builds a fresh DataCampaignUtils for ConfigGame.typeCampaign, so
				// rewards follow whichever campaign type is current.
				soTienHoanThanh = ConfigGame.getDataCampaignUtils().infoDetailCampaign.coinReward + ConfigGame.getDataCampaignUtils().infoDetailCampaign.coinReward;
				txtGold.text = "" + soTienHoanThanh;
				txtGem.text = "" + ConfigGame.getDataCampaignUtils().infoDetailCampaign.gemReward;
			}
			else if (tileMau >= 0.6f)
			{
				sprieRank.SetSprite("iconA");
				txtBonus.text = "50%";
				soTienHoanThanh = ConfigGame.getDataCampaignUtils().infoDetailCampaign.coinReward + (int)(ConfigGame.getDataCampaignUtils().infoDetailCampaign.coinReward * 0.5f);
				txtGold.text = "" + soTienHoanThanh;
				txtGem.text = "" + ConfigGame.getDataCampaignUtils().infoDetailCampaign.gemReward;
			}
			else
			{
				sprieRank.SetSprite("iconB");
				txtBonus.text = "0%";
				soTienHoanThanh = ConfigGame.getDataCampaignUtils().infoDetailCampaign.coinReward;
				txtGold.text = "" + soTienHoanThanh;
				txtGem.text = "" + ConfigGame.getDataCampaignUtils().infoDetailCampaign.gemReward;
			}
		}
		else
		{
			btnsComp.SetActive(false);
			btnsFail.SetActive(true);
			SoundManager.Instance.resultLose();
			showThatBai();
			txtBonus.text = "0%";
			sprieRank.SetSprite("iconF");
			txtGold.text = "0";
			txtGem.text = "0";
		}
		// Truncates, so a ratio of 0.999 shows as 99%.
		txtHealth.text = (int)(tileMau * 100f) + "%";
		txtKills.text = kill + "";
		setupXh();
	}

	private void setupXh()
	{
		// Starts 1.5 camera heights up, then eases to local y 407 over one second with an
		// overshoot. completeMove sets timeScale to 0 only after the tween ends, so the slide
		// plays before everything freezes.
		transform.localPosition = new Vector3(transform.localPosition.x, ConfigGameplayer.hCamera * 3f / 2f, transform.localPosition.z);
		iTween.MoveTo(gameObject, iTween.Hash("y", 407f, "time", 1f, "islocal", true, "oncompletetarget", gameObject, "onComplete", "completeMove", "easeType", iTween.EaseType.easeOutBack));
	}

	private void completeMove()
	{
		Time.timeScale = 0f;
	}

	private void clickShop()
	{
		SoundManager.Instance.soundBtnClick();
		LockScene.Instance.LoadLevel("ShopNewScreen");
	}

	private void clickWeapons()
	{
		SoundManager.Instance.soundBtnClick();
		ConfigGame.index_vao_invent = 1;
		LockScene.Instance.LoadLevel("Inventory");
	}

	private void clickX2Reward()
	{
		AdsCtr.Instance.ShowRewardedVideoAd(1);
		// Hidden right after the request so this popup cannot start a second video.
		btnX2Reward.SetActive(false);
	}
}
