/*
 * Runs an inventory screen where the player buys, upgrades and equips guns and heroes, plus a
 * map-screen achievement list and a rate button. ControlInventory is the scene's reachable
 * instance: tab buttons switch it between hero and gun panels, and ListGunPopup fills a scroll
 * area with row scripts that each spend coin or gem through ConfigGame, record ownership in
 * SaveLoadStateGame, save, and then redraw. Video purchases take two calls: viewVideoBuyGun or
 * viewVideoBuyHero stores a pending id and starts an ad, and the matching sussecfull method later
 * credits one view to that id and persists the counts. AchivementPopupManager builds fixed
 * achievement rows that each pay out their reward once and then redraw themselves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Awake runs before Start, so the video purchase tables are loaded from the JSON paths and handed
/// to ConfigGame before the opening tab is chosen; the newest instance always replaces the static
/// reference.
/// </summary>
public class ControlInventory : MonoBehaviour {

	/// <summary>
	/// Filled from ConfigGame's current hero id in setupPoupHero during Start.
	/// </summary>
	public int selectIdHero;
	public HelpSpine currentHeroBody;
	public GameObject[] heroBodyList;
	/// <summary>
	/// Indexed by hero id minus one in refrestPopupHeroItem, so hero 1 uses element 0.
	/// </summary>
	public GameObject[] heroBodyListVK;
	public Transform heroBodyPos;


	public ItemTabNew[] arrTabBtn;
	public static ControlInventory instance;
	public AllInfoBuyGunVideo allInfoBuyGunVideo;
	public AllInfoBuyHeroVideo allInfoBuyHeroVideo;

	public NotEnoughMoneyPopup changeToCashShopPopup;
	const string strDataPlayer = "JSON/Shop/BuyGunVideo";
	const string strDataPlayerHero = "JSON/Shop/BuyHeroVideo";

	/// <summary>
	/// Starts at -1 so the first changePopup call never matches and always shows a panel.
	/// </summary>
	public int indexPopup = -1;

	public  ListGunPopup listGunPopup;

	void Awake()
	{
		if (instance != null) {
			Destroy (instance);
		}
		instance = this;
		allInfoBuyGunVideo = AllInfoBuyGunVideo.CreateFromJSON (strDataPlayer);
		ConfigGame.getCountBuyVideo (allInfoBuyGunVideo);
		allInfoBuyHeroVideo = AllInfoBuyHeroVideo.CreateFromJSON (strDataPlayerHero);
		ConfigGame.getCountBuyHeroVideo (allInfoBuyHeroVideo);

	}
	// Use this for initialization
	void Start () {

		LockScene.Instance.gameObject.SetActive (false);

		setupPoupHero ();
		// The tab to open first comes from ConfigGame.index_vao_invent, set before this scene
		// loads.
		changePopup (ConfigGame.index_vao_invent);
		// Moves the tutorial from step 1 to step 2 and shows its overlay the first time the
		// inventory opens during the tutorial.
		if (Config.isNewTut && Config.indexNewTut == 1) {
			Config.indexNewTut = 2;
			newtut_step_2.gameObject.SetActive (true);
		}

	}

	public GameObject heroPopup;
	public GameObject gunPopup;
	
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Counts upgrade taps made during tutorial step 2; the tutorial ends on the second tap.
	/// </summary>
	private int countNewTutUpgrade = 0;

	/// <summary>
	/// Does nothing if the gun is already owned. Gem-only guns are paid in gem and all others in
	/// coin, and a shortfall opens the cash shop popup for that currency instead of buying.
	/// </summary>
	public void buyGun(ModelConfigGun modelGun)
	{
		SoundManager.Instance.soundBtnClick ();
		if (!SaveLoadStateGame.Instance ().dataStateGame.isGunIsBought (modelGun.getId ())) {
			bool isBuySussecfull = false;
			if (modelGun.IsOnlyBuyGem) {
				if (ConfigGame.getGem () >= modelGun.getCostGem ()) {
					ConfigGame.subGem (modelGun.getCostGem ());
					SaveLoadStateGame.Instance ().dataStateGame.buyGun (modelGun.getId ());
					isBuySussecfull = true;
				} else {
					//popup yeu cau mua them gem
					changeToCashShopPopup.show(true);
				}
			}else
			{
				if (SaveLoadStateGame.Instance ().dataStateGame.coinNo >= modelGun.getCostCoin()) {
					ConfigGame.subCoin (modelGun.getCostCoin ());
					SaveLoadStateGame.Instance ().dataStateGame.buyGun (modelGun.getId ());
					isBuySussecfull = true;
				} else {
					//popup yeu cau mua them vang
					changeToCashShopPopup.show(false);
				}
			}

			if (isBuySussecfull) {
				SA.Analytics.Google.Manager.Client.SendEventHit ("Gun", "buy", "gun " + modelGun.getName (), 1, false);
				// Gun ids are 1-based and the save arrays are 0-based, so gun 3 uses slot 2. A
				// fresh purchase sets ammo to exactly one package and the level to 0 rather than
				// adding to them.
				SaveLoadStateGame.Instance ().dataStateGame.bulletContain [modelGun.getId () - 1] = modelGun.getNumberBulletPerPackage ();
				SaveLoadStateGame.Instance ().dataStateGame.levelGun [modelGun.getId () - 1] = 0;
				ConfigGame.Save ();
				refrestListPopup ();
			}
		}

		
	}

	/// <summary>
	/// Bullets are always paid in coin, even for gem-only guns; each purchase adds one package to
	/// the stored count.
	/// </summary>
	public  void buyBullet(ModelConfigGun modelGun)
	{
		SoundManager.Instance.soundBtnClick ();
		bool isBuySussecfull = false;
		if (SaveLoadStateGame.Instance ().dataStateGame.coinNo >= modelGun.getPricePackBullet ()) {
			ConfigGame.subCoin (modelGun.getPricePackBullet ());
			SaveLoadStateGame.Instance ().dataStateGame.bulletContain [modelGun.getId () - 1] += modelGun.getNumberBulletPerPackage ();
			isBuySussecfull = true;
		} else {
			//popup yeu cau mua them vang
			changeToCashShopPopup.show(false);
		}

		if(isBuySussecfull){
			// afterBuy is true, so changeGun also updates the equip slots and current gun and
			// saves them.
			changeGun (modelGun, true, false);
			ConfigGame.Save ();
		}
	}

	
	/// <summary>
	/// Grows the clip rectangle's width from 0 toward dest over about one second of frame time;
	/// because t is checked before it is increased, the last frame can overshoot slightly (dest 0.8
	/// with t reaching 1.02 gives width 0.816).
	/// </summary>
	private IEnumerator changeDataBar(tk2dClippedSprite sprite, float dest) {
		Rect r = new Rect (0, 0, 0, 1);
		float t = 0;
		while (t <= 1) {
			t +=Time.deltaTime;
			r.width = t*dest;
			sprite.ClipRect = r;
			
			yield return null;
		}
	}
	
	
	/// <summary>
	/// Always swaps the weapon drawn on the hero body first. An id always equals itself, so the
	/// block below runs only when afterBuy is true.
	/// </summary>
	public void changeGun(ModelConfigGun modelGun, bool afterBuy, bool reLoadPresentIndex)
	{
		currentHeroBody.changeSung (modelGun.getId ());	

		if (modelGun.getId () != modelGun.getId () && afterBuy == false ||
		   (modelGun.getId () == modelGun.getId () && afterBuy == true)) {
			if (SaveLoadStateGame.Instance ().dataStateGame.isGunIsBought (modelGun.getId ())) {//da mua
				// If the selected gun sits in the first slot, the new gun replaces it there unless
				// it already fills the second slot, and the same rule applies the other way round.
				// The current gun id is set either way.
				if (ConfigGame.getCurrentGunIdSelect ().id == ConfigGame.getCurrentGunIdOptionFirst () && modelGun.getId () != ConfigGame.getCurrentGunIdOptionSecond ()) {//neu dang dung slot selec 1
					ConfigGame.setCurrentGunIdOptionFirst (modelGun.getId ());
				} else if (ConfigGame.getCurrentGunIdSelect ().id == ConfigGame.getCurrentGunIdOptionSecond () && modelGun.getId () != ConfigGame.getCurrentGunIdOptionFirst ()) {
					ConfigGame.setCurrentGunIdOptionTwo (modelGun.getId ());
				}
				ConfigGame.setCurrentGunId (modelGun.getId ());
				ConfigGame.Save ();
			}
		}

	}


	/// <summary>
	/// Lights the tab whose index matches and turns all others off; an index with no tab turns
	/// every tab off.
	/// </summary>
	public void changePopup(int indexPopup)
	{
		if(this.indexPopup == indexPopup)
			return;
		this.indexPopup = indexPopup;
		for(int index = 0; index < arrTabBtn.Length; index++)
		{
			if(index == indexPopup)
				arrTabBtn[index].setOn();
			else
			{
				arrTabBtn[index].setOff();
			}
		}
		
		// Each known tab destroys the hero body first. Tabs 1 and 2 both show the gun panel, and
		// any other index leaves the panels as they are.
		switch (indexPopup) {
		case 0: // hero
			if(currentHeroBody != null && currentHeroBody.gameObject != null)
				Destroy(currentHeroBody.gameObject);
			gunPopup.gameObject.SetActive(false);
			heroPopup.SetActive(true);
			break;
		case 1: // gun
			if(currentHeroBody != null && currentHeroBody.gameObject != null)
				Destroy(currentHeroBody.gameObject);
			heroPopup.SetActive(false);
			gunPopup.gameObject.SetActive(true);
			break;
		case 2: // bullet
			if(currentHeroBody != null && currentHeroBody.gameObject != null)
				Destroy(currentHeroBody.gameObject);
			heroPopup.SetActive(false);
			gunPopup.gameObject.SetActive(true);
			break;
		default:
			
			break;
		}
		
		
	}

	/// <summary>
	/// Redraws every gun row, then reapplies the selected gun to the hero body; afterBuy is false
	/// here, so no slot or save change happens.
	/// </summary>
	public void refrestListPopup()
	{
		listGunPopup.refrestItem ();
		int idCurrent = ConfigGame.getCurrentGunIdSelect ().id;
		ModelConfigGun modelGun = ControlConfigGun.getDataGun (idCurrent);
		changeGun (modelGun, false, false);
	}

	public void  backToMapScreen()
	{
		SoundManager.Instance.soundBtnClick ();
		LockScene.Instance.LoadLevel ("MapScreen");
	}

	/// <summary>
	/// When a shop controller is loaded it switches to its tab 2, otherwise the shop scene is
	/// loaded. testGem below does the same.
	/// </summary>
	public void testCoin()
	{
		if(ControlShop.instance != null){
			ControlShop.instance.changePopup(2);
		}else
			LockScene.Instance.LoadLevel("ShopNewScreen");
	}

	public void testGem()
	{
		if(ControlShop.instance != null){
			ControlShop.instance.changePopup(2);
		}else
			LockScene.Instance.LoadLevel("ShopNewScreen");
	}

	private void setupPoupHero()
	{
		selectIdHero = ConfigGame.getCurrentHeroId ();
	}

	/// <summary>
	/// Redraws the hero rows and rebuilds the hero body from the current hero id. Destroy takes
	/// effect at the end of the frame, so the old and new bodies briefly coexist.
	/// </summary>
	public void refrestPopupHeroItem()
	{
		listGunPopup.refrestHeroItem ();

		if (currentHeroBody != null && currentHeroBody.gameObject != null)
			Destroy (currentHeroBody.gameObject);

		GameObject temp = Instantiate (heroBodyListVK [ConfigGame.getCurrentHeroId () - 1],
			                            heroBodyPos.transform.position, Quaternion.identity);
		// Setting transform.parent keeps the world position, so the body stays at heroBodyPos
		// while sharing its parent.
		temp.transform.parent = heroBodyPos.transform.parent;
		currentHeroBody = temp.GetComponent<HelpSpine>();

	}


	/// <summary>
	/// Each call marks the tutorial finished through Config; on the second call the tutorial flag
	/// is cleared and the overlay hidden.
	/// </summary>
	public void setnewTutTouchUpgrade()
	{
		countNewTutUpgrade++;
		Config.setNewTutFinished();
		if(countNewTutUpgrade == 2)
		{
			Config.isNewTut = false;
			newtut_step_2.gameObject.SetActive(false);
		}
	}


	public GameObject newtut_step_2;

	//Video

	private int idGunView = -1;
	/// <summary>
	/// -1 means no video purchase is pending; both pending ids are reset to -1 once credited.
	/// </summary>
	private int idHeroView = -1;

	/// <summary>
	/// Remembers which gun the ad is for before starting it, so the success callback knows which
	/// entry to credit.
	/// </summary>
	public void viewVideoBuyGun(int idGun)
	{
		idGunView = idGun;
		MessagePopupManager.Instance.showMessageVideo("Loading ...");
		AdsCtr.Instance.ShowRewardedVideoAd(2);

	}

	/// <summary>
	/// Credits one view to the first entry whose idGun matches the pending id and passes it to the
	/// gun shop panel. Counts are saved whenever an id was pending, even if none matched, and the
	/// success message is shown in every case.
	/// </summary>
	public void sussecfullViewBuyGun()
	{
		if(idGunView >= 0)
		{
			foreach(InfoBuyGunVideo infoGunVideo in allInfoBuyGunVideo.BuyGunVideo)
			{
				if(infoGunVideo.idGun == idGunView)
				{
					infoGunVideo.videoXemDuoc++;
					// Clearing the pending id means a repeated success callback credits nothing
					// more.
					idGunView = -1;
					gunPopup.GetComponent<ControlGunShop>().viewSussecfull(infoGunVideo);
					break;
				}
			}

			ConfigGame.setCountBuyVideo(allInfoBuyGunVideo);
		}
		MessagePopupManager.Instance.showMessageVideo("Successfull");
	}

	public void viewVideoBuyHero(int idHero)
	{
		idHeroView = idHero;
		MessagePopupManager.Instance.showMessageVideo("Loading ...");
		AdsCtr.Instance.ShowRewardedVideoAd(3);
	}
	
	/// <summary>
	/// Mirrors sussecfullViewBuyGun for heroes, matching on idHero and notifying the hero shop
	/// panel.
	/// </summary>
	public void sussecfullViewBuyHero()
	{
		
		if(idHeroView >= 0)
		{
			foreach(InfoBuyHeroVideo infoGunVideo in allInfoBuyHeroVideo.BuyHeroVideo)
			{
				if(infoGunVideo.idHero == idHeroView)
				{
					infoGunVideo.videoXemDuoc++;
					idHeroView = -1;
					heroPopup.GetComponent<ControlHeroShopScript>().viewSussecfull(infoGunVideo);
					break;
				}
			}
			
			ConfigGame.setCountBuyHeroVideo(allInfoBuyHeroVideo);

		}
		MessagePopupManager.Instance.showMessageVideo("Successfull");
	}
}


/// <summary>
/// One gun row in the list; setupInfoItem must run first because every other method reads modelGun.
/// </summary>
public class ItemGunInventory : MonoBehaviour{

	public int id;
	public ModelConfigGun modelGun;
	public tk2dTextMesh txtName;
	public tk2dTextMesh txtValueAtk;
	public tk2dTextMesh txtValueKg;
	public tk2dTextMesh txtValueAcc;
	public tk2dTextMesh txtValueBullet;
	public tk2dTextMesh txtGoldUpdate;
	public tk2dTextMesh txtGoldUnlock;

	public GameObject btnUpdate;
	public GameObject btnUnlock;
	public GameObject btnEquip;

	public GameObject bgSelect;	// bgSelect == false , bgUnSelect == true;
	public GameObject bgUnSelect;
	public tk2dSlicedSprite iconGun;
	public tk2dSprite iconCoinUpdate;
	public tk2dSprite iconCoinUnlock;

	/// <summary>
	/// levelGun and price are cached by setUpdateGun; upgrade charges the cached price, so they
	/// must be set before the upgrade button is used.
	/// </summary>
	private int levelGun;
	private int price;

	void Start () {

	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Shows the gun's current stats and its saved level in the name, for example level 2 gives
	/// "Name LV2". The unlock cost is shown in gem for gem-only guns and in coin otherwise.
	/// </summary>
	public void setupItemGun()
	{
		DataCurrentGunUtils cGun =  ConfigGame.getCurrentGunWithId (modelGun.getId ());
		int level =  SaveLoadStateGame.Instance ().dataStateGame.getLevelGun (modelGun.getId ());
		txtName.text = modelGun.getName () + " LV" + level;
		txtValueAtk.text = "" + cGun.damage;
		txtValueKg.text = "" + cGun.weight;
		txtValueAcc.text = "" + cGun.speed;
		txtValueBullet.text = "" + cGun.bulletNo;
		if (modelGun.IsOnlyBuyGem) {
			iconCoinUnlock.SetSprite ("Untitled-2");
			txtGoldUnlock.text = "" + modelGun.getCostGem ();
		} else {
			iconCoinUnlock.SetSprite ("Untitled-3");
			txtGoldUnlock.text = "" + modelGun.getCostCoin ();
		}

	}


	public void clickBtnUnlock()
	{
		SoundManager.Instance.soundBtnClick ();
		ControlInventory.instance.buyGun (modelGun);
	}

	/// <summary>
	/// Upgrades first; the tutorial hook fires only for gun id 1 while the tutorial is at step 2.
	/// </summary>
	public void clickBtnUpdate()
	{
		SoundManager.Instance.soundBtnClick ();
		upgrade ();
		if (id == 1 && Config.isNewTut && Config.indexNewTut == 2) {
			ControlInventory.instance.setnewTutTouchUpgrade ();
		}
	}

	/// <summary>
	/// Normal guns go into the first slot and all other types into the second. It saves and redraws
	/// the whole list even when the gun was already selected.
	/// </summary>
	public void clickBtnEquip()
	{
		SoundManager.Instance.soundBtnClick ();
		if (ConfigGame.getCurrentGunIdSelect ().id != modelGun.getId ()) {
			if(modelGun.getType () == ModelConfigGun.GUNTYPE.NORMAL_GUN){
				ConfigGame.setCurrentGunIdOptionFirst (modelGun.getId ());
			}
			else
			{
				ConfigGame.setCurrentGunIdOptionTwo (modelGun.getId ());
			}
			ConfigGame.setCurrentGunId (modelGun.getId ());
		}
		ConfigGame.Save ();
		ControlInventory.instance.refrestListPopup ();

	}

	/// <summary>
	/// Unowned rows show only the unlock button and owned ones only the equip button; the upgrade
	/// button stays hidden for any gun that is not equipped.
	/// </summary>
	private void setUnequipGun()
	{
		if (SaveLoadStateGame.Instance ().dataStateGame.isGunIsBought (id)) {
			btnEquip.SetActive (true);
			btnUpdate.SetActive (false);
			btnUnlock.SetActive (false);
		} else {
			btnEquip.SetActive (false);
			btnUpdate.SetActive (false);
			btnUnlock.SetActive (true);
		}

		bgSelect.SetActive (false);
		bgUnSelect.SetActive (true);
	}

	/// <summary>
	/// Only the row that fills its type's slot shows the upgrade button and the selected
	/// background.
	/// </summary>
	private void setEquipGun()
	{
		btnEquip.SetActive (false);
		btnUpdate.SetActive (true);
		btnUnlock.SetActive (false);
		bgSelect.SetActive (true);
		bgUnSelect.SetActive (false);
	}


	/// <summary>
	/// The icon name comes from ConfigGame.arrNameGun at id minus one. A row counts as equipped
	/// when its gun fills the slot for its type: first for normal guns, second for others.
	/// </summary>
	public void setupInfoItem(ModelConfigGun modelGun)
	{
		this.modelGun = modelGun;
		id = modelGun.getId ();
		iconGun.SetSprite (ConfigGame.arrNameGun [modelGun.getId () - 1]);
		setupItemGun ();
		setUpdateGun ();
		if(modelGun.getType () == ModelConfigGun.GUNTYPE.NORMAL_GUN){
			if (id == ConfigGame.getCurrentGunIdOptionFirst ()) {
				setEquipGun ();
			} else {
				setUnequipGun ();

			}
		}
		else{
			if (id == ConfigGame.getCurrentGunIdOptionSecond ()) {
				setEquipGun ();
			} else {
				setUnequipGun ();
				
			}
		}
		
	}

	/// <summary>
	/// Applies the same equipped check as setupInfoItem, then recomputes the upgrade price from the
	/// level saved after an upgrade.
	/// </summary>
	public void refesrtInfoItem()
	{
		setupItemGun ();
		if(modelGun.getType () == ModelConfigGun.GUNTYPE.NORMAL_GUN){
			if (id == ConfigGame.getCurrentGunIdOptionFirst ()) {
				setEquipGun ();
			} else {
				setUnequipGun ();
				
			}
		}
		else{
			if (id == ConfigGame.getCurrentGunIdOptionSecond ()) {
				setEquipGun ();
			} else {
				setUnequipGun ();
				
			}
		}
		setUpdateGun ();

	}

	/// <summary>
	/// Level 0 uses the first-time price, level 1 the second-time price, and higher levels the
	/// first-time price times (level + 1). Gem-only guns use the gem prices in the same pattern.
	/// </summary>
	public void setUpdateGun()
	{
		levelGun = SaveLoadStateGame.Instance().dataStateGame.getLevelGun(modelGun.getId());

		if (modelGun.IsOnlyBuyGem) {
			iconCoinUpdate.SetSprite ("Untitled-2");

		} else {
			iconCoinUpdate.SetSprite ("Untitled-3");
		}

		if(levelGun  == 0)
		{
			if(modelGun.IsOnlyBuyGem){
				price = modelGun.priceGUpgradeLevel1;
				iconCoinUpdate.SetSprite ("Untitled-2");
				
			}else
			{
				price = modelGun.getPriceUpgradeFirstTime();
				iconCoinUpdate.SetSprite ("Untitled-3");
			}
		}
		else if(levelGun  == 1)
		{
			if(modelGun.IsOnlyBuyGem){
				price = modelGun.priceGUpgradeLevel2;
			}else
			{
				price = modelGun.getPriceUpgradeSecondTime();
			}
			
		}
		else
		{
			if(modelGun.IsOnlyBuyGem){
				// For example, a level-1 gem price of 50 at level 3 gives 50 * 4 = 200.
				price = modelGun.priceGUpgradeLevel1 * (levelGun + 1);
			}else
			{
				price = modelGun.getPriceUpgradeFirstTime() * (levelGun + 1);

			}
		}

		txtGoldUpdate.text = "" + price;
	}
	
	/// <summary>
	/// Charges the cached price in gem or coin according to the gun. On success it saves and
	/// redraws only this row; a shortfall plays the click sound again and opens the cash shop
	/// popup.
	/// </summary>
	public void upgrade()
	{
		if (modelGun.IsOnlyBuyGem) {//bang gem
			//nang luon
			if(ConfigGame.getGem() >= price){
				ConfigGame.subGem(price);
				SaveLoadStateGame.Instance().dataStateGame.upgradeGun(modelGun.getId());
				ConfigGame.Save();
				refesrtInfoItem();
			}else
			{
				//show popup not enough gem
				SoundManager.Instance.soundBtnClick();
				ControlInventory.instance.changeToCashShopPopup.show(true);
			}
		}else
		{//bang coin
			if(ConfigGame.getCoin() >= price){
				ConfigGame.subCoin(price);
				SaveLoadStateGame.Instance().dataStateGame.upgradeGun(modelGun.getId());
				ConfigGame.Save();
				refesrtInfoItem();
			}else
			{
				//show popup not enough coin
				SoundManager.Instance.soundBtnClick();
				ControlInventory.instance.changeToCashShopPopup.show(false);
			}
		}
		
	}


}

/// <summary>
/// One hero row in the list; setupItemHero must run first because the other methods read model.
/// </summary>
public class ItemHeroInventory : MonoBehaviour{
	
	public int id;
	private ModelConfigHeroes model;
	public tk2dTextMesh txtName;
	public tk2dTextMesh txtValueAtk;
	public tk2dTextMesh txtValueAcc;

	public tk2dTextMesh txtGoldUnlock;
	public tk2dTextMesh txtAbility;
	
	public GameObject btnUnlock;
	public GameObject btnEquip;
	public GameObject btnEquiped;
	
	public GameObject bgSelect;	// bgSelect == false , bgUnSelect == true;
	public GameObject bgUnSelect;
	public tk2dSlicedSprite iconGun;
	public tk2dSprite iconCoinUnlock;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
	/// <summary>
	/// The icon comes from ConfigGame.arrNameHero at id minus one, and the rest is drawn through
	/// refesrtInfoItem.
	/// </summary>
	public void setupItemHero(ModelConfigHeroes model)
	{
		this.model = model;
		id = model.getId ();
		iconGun.SetSprite (ConfigGame.arrNameHero [model.getId () - 1]);
		refesrtInfoItem ();
	}

	/// <summary>
	/// Pays the unlock price in gem or coin according to the hero. On success the hero is bought,
	/// the game is saved and only this row is redrawn; a shortfall opens the cash shop popup for
	/// that currency.
	/// </summary>
	public void clickBtnUnlock()
	{
		SoundManager.Instance.soundBtnClick ();
		bool coNduTienMua = false;
		if(model.isOnlyBuyByGem())
		{
			if(ConfigGame.getGem () >= model.getPriceUnLockGem())//cho phep mua
			{
				ConfigGame.subGem(model.getPriceUnLockGem());
				coNduTienMua = true;
			}else
			{
				coNduTienMua = false;
			}
		}else
		{
			if(ConfigGame.getCoin () >= model.getPriceUnLockCoin())//cho phep mua
			{
				ConfigGame.subCoin(model.getPriceUnLockCoin());
				coNduTienMua = true;
			}else
			{
				coNduTienMua = false;
			}
		}

		if(coNduTienMua)
		{
			SaveLoadStateGame.Instance().dataStateGame.buyHero(id);
			ConfigGame.Save();
			refesrtInfoItem();
		}else
		{
			//popup yeu cau mua them vang
			if(model.isOnlyBuyByGem())
			{
				ControlInventory.instance.changeToCashShopPopup.show(true);
			}else
				ControlInventory.instance.changeToCashShopPopup.show(false);
		}

	}

	/// <summary>
	/// Acts only when another hero is picked; the controller then redraws every hero row and
	/// rebuilds the hero body.
	/// </summary>
	public void clickBtnEquip()
	{
		SoundManager.Instance.soundBtnClick ();
		if (id != ConfigGame.getCurrentHeroId ()) {
			ConfigGame.setCurrentHeroId(id);
			ConfigGame.Save();
			ControlInventory.instance.refrestPopupHeroItem();
		}
	}
	
	private void setUnequipGun()
	{
		if (SaveLoadStateGame.Instance ().dataStateGame.isHeroIsBought (id)) {
			btnEquip.SetActive (true);
			btnUnlock.SetActive (false);
			btnEquiped.SetActive(false);
		} else {
			btnEquip.SetActive (false);
			btnUnlock.SetActive (true);
			btnEquiped.SetActive(false);
		}
		
		bgSelect.SetActive (false);
		bgUnSelect.SetActive (true);
	}
	
	private void setEquipGun()
	{
		btnEquiped.SetActive (true);
		btnEquip.SetActive (false);
		btnUnlock.SetActive (false);
		bgSelect.SetActive (true);
		bgUnSelect.SetActive (false);
	}

	//required setup before call
	public void refesrtInfoItem()
	{
		// The second stat field shows the hero's hp.
		txtValueAtk.text = ""+ model.getMeleeAttackDamage();
		txtValueAcc.text = "" + model.getHp();
		txtName.text = model.getName();
		txtAbility.text = model.getAbility();

		if (model.isOnlyBuyByGem()) {
			iconCoinUnlock.SetSprite ("Untitled-2");
			txtGoldUnlock.text = "" + model.getPriceUnLockGem();
		} else {
			iconCoinUnlock.SetSprite ("Untitled-3");
			txtGoldUnlock.text = "" + model.getPriceUnLockCoin();
		}

		// A row counts as equipped only when its id is the current hero id; otherwise ownership
		// decides between equip and unlock.
		if (id == ConfigGame.getCurrentHeroId ()) {
			setEquipGun();
		} else {
			setUnequipGun ();
		}
	}
}

/// <summary>
/// Tab button: click passes its id to the inventory controller and to the shop controller,
/// whichever are set, or to both.
/// </summary>
public class ItemTabNew : MonoBehaviour{

	
	public tk2dSprite on;
	public tk2dSprite off;
	public int id;
	public ControlInventory controlInventory;
	public ControlShop controlShopNew;
	public void setOn()
	{
		
		on.gameObject.SetActive (true);
		off.gameObject.SetActive (false);
	}
	public void setOff()
	{
		on.gameObject.SetActive (false);
		off.gameObject.SetActive (true);
	}

	public void click()
	{
		SoundManager.Instance.soundBtnClick ();
		if (controlInventory != null) {
			controlInventory.changePopup (id);
		}
		if (controlShopNew) {
			controlShopNew.changePopup(id);
		}
	}
}

public class ListGunPopup : MonoBehaviour{
	public enum eTypeShow { Coin = 1, Cash = 2 }

	public tk2dUIScrollableArea scrollAreaGun;
	public tk2dUILayout item;
	public tk2dUILayout itemHero;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Popup 1 lists normal guns and popup 2 special guns; any other value leaves the list empty.
	/// Guns are visited by id from 1 to numbGun and each row is appended at the end.
	/// </summary>
	public void setupGunItem(int indexPopupGun)
	{
		clear (scrollAreaGun);
		Vector3 vt = item.gameObject.transform.position;
		// The template is moved to the container's depth first, so every clone sits at the same z
		// as the list.
		vt.z = scrollAreaGun.ContentLayoutContainer.gameObject.transform.position.z;
		item.gameObject.transform.position = vt;
		for (int i = 0; i < ControlConfigGun.numbGun; i++) {
			ModelConfigGun model = ControlConfigGun.getDataGun(i+1);
			if(indexPopupGun == 1 && model.getType () == ModelConfigGun.GUNTYPE.NORMAL_GUN
			   || (indexPopupGun == 2 && model.getType () == ModelConfigGun.GUNTYPE.SPECIAL_GUN)){
				tk2dUILayout itemper = Instantiate(item);
				ItemGunInventory itemGunMapScript = itemper.gameObject.GetComponent<ItemGunInventory>();
				itemGunMapScript.setupInfoItem(model);
				scrollAreaGun.ContentLayoutContainer.AddLayoutAtIndex
					(itemper, tk2dUILayoutItem.FixedSizeLayoutItem(), scrollAreaGun.ContentLayoutContainer.ItemCount);
				itemper.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Destroy only takes effect at the end of the frame, so the layout's item list is emptied here
	/// directly, letting new rows append from index 0 in the same frame.
	/// </summary>
	public void clear(tk2dUIScrollableArea list)
	{
		foreach (Transform trans in list.ContentLayoutContainer.transform) {
			Destroy (trans.gameObject);		
		}
		list.ContentLayoutContainer.layoutItems.RemoveRange (0, list.ContentLayoutContainer.ItemCount);
	}


	/// <summary>
	/// Only valid while the list holds gun rows, since each child's ItemGunInventory is used
	/// directly; refrestHeroItem below is the hero counterpart.
	/// </summary>
	public void refrestItem()
	{
		foreach (Transform trans in scrollAreaGun.ContentLayoutContainer.transform) {

			ItemGunInventory itemGunMapScript = trans.gameObject.GetComponent<ItemGunInventory>();
			itemGunMapScript.refesrtInfoItem();
		}

	}

	public void refrestHeroItem()
	{
		foreach (Transform trans in scrollAreaGun.ContentLayoutContainer.transform) {
			
			ItemHeroInventory itemGunMapScript = trans.gameObject.GetComponent<ItemHeroInventory>();
			itemGunMapScript.refesrtInfoItem();
		}
	}

	/// <summary>
	/// Builds one row for every hero, ids 1 to numbHeroes, with no type filter.
	/// </summary>
	public void setupHeroItem()
	{
		clear (scrollAreaGun);
		Vector3 vt = itemHero.gameObject.transform.position;
		vt.z = scrollAreaGun.ContentLayoutContainer.gameObject.transform.position.z;
		itemHero.gameObject.transform.position = vt;
		for (int i = 0; i < ControlConfigHeroes.numbHeroes; i++) {
			ModelConfigHeroes model = ControlConfigHeroes.getData(i+1);
			tk2dUILayout itemper = Instantiate(itemHero);
			ItemHeroInventory itemGunMapScript = itemper.gameObject.GetComponent<ItemHeroInventory>();
			itemGunMapScript.setupItemHero(model);
			scrollAreaGun.ContentLayoutContainer.AddLayoutAtIndex
				(itemper, tk2dUILayoutItem.FixedSizeLayoutItem(), scrollAreaGun.ContentLayoutContainer.ItemCount);
			itemper.gameObject.SetActive(true);
		}

	}
}

/// <summary>
/// Builds the achievement list once at Start, keeps its scroll inside fixed bounds, and resets to
/// the top on each enable.
/// </summary>
public class AchivementPopupManager : MonoBehaviour{

	public GameObject modelItemAchivement;
	public Transform beginPoint;
	public int distanceBetweenTwoItemAchivement;
	public tk2dSprite muiten;
	public Transform content;
	private Vector3 tmp;
	// Use this for initialization
	void Start () {
		CloseBtnMapScreen closeBtn =  GetComponent<CloseBtnMapScreen>();
		// Row i is placed distanceBetweenTwoItemAchivement * (i - 1) below beginPoint, so with a
		// distance of 100 row 3 sits 200 below it.
		for (int i = 1; i <= 29; i++) {//hard-code
			GameObject model = Instantiate(modelItemAchivement, new Vector3(beginPoint.position.x,
				beginPoint.position.y - distanceBetweenTwoItemAchivement * (i - 1), beginPoint.position.z),Quaternion.identity);
			model.transform.parent = beginPoint.transform.parent;
			ItemAchivementPopup item = model.GetComponent<ItemAchivementPopup>();
			item.setup(i, closeBtn.popupManager.mapScreenControlSript);
		}
	}
	
	private void Close()
	{

		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// Clamps the content's local y to 0..3891 every frame after scrolling has run; the arrow
	/// sprite is hidden above 3890 and shown again otherwise.
	/// </summary>
	void LateUpdate()
	{
		tmp = content.transform.localPosition;
		if (tmp.y < 0) {
			tmp.y = 0;
		} else if (tmp.y > 3891) {
			tmp.y = 3891;
		}
		if (tmp.y > 3890) {
			muiten.gameObject.SetActive (false);
		} else if(muiten.gameObject.activeSelf == false){
			muiten.gameObject.SetActive (true);
		}
		
		content.transform.localPosition  = tmp;
	}
	
	/// <summary>
	/// Scrolls back to the top each time the popup is enabled.
	/// </summary>
	void OnEnable()
	{
		tmp = content.transform.localPosition;
		tmp.y = 0;
		content.transform.localPosition  = tmp;
	}
}


/// <summary>
/// One achievement row; setup draws its state from the save data.
/// </summary>
public class ItemAchivementPopup : MonoBehaviour
{
	public tk2dTextMesh name;
	public tk2dTextMesh decsText;
	public tk2dTextMesh rewardText;
	public tk2dSprite typeCost;
	public tk2dSprite rewardBtn;

	public int id;
	public int rewardValue;
	public bool isCoinOpt;
	public Vector3 firstPosition;
	public tk2dTextMesh rewardValueT;
	public MapSceenControlScript mapScript;
	// Use this for initialization
	void Start () {
		
		firstPosition = this.transform.position;
	}

	/// <summary>
	/// A coinReward of 0 means the row pays gemReward instead, and the reward icon follows the same
	/// choice.
	/// </summary>
	public void setup(int id, MapSceenControlScript mapScript)
	{
		this.mapScript = mapScript;
		this.id = id;
		ModelAchivement model = ControlConfigAchivement.getData (id);
		name.text = model.name;
		decsText.text = model.decsEn;
		if (model.coinReward == 0) {
			isCoinOpt = false;
			rewardValue = model.gemReward;
		} else {
			isCoinOpt = true;
			rewardValue = model.coinReward;
		}
		rewardValueT.text = "" + rewardValue;
		if (isCoinOpt) {
			typeCost.SetSprite ("coin");
		} else {
			typeCost.SetSprite ("diamond");
		}

		// The reward button is active only for finished achievements not yet received; it is
		// greyed with its collider off both when already received and when unfinished.
		if (SaveLoadStateGame.Instance ().dataStateGame.isAchivementFinish (id)) {
			if(SaveLoadStateGame.Instance ().dataStateGame.isAchivementHadBeenReceive(id)){

				rewardBtn.color = Color.gray;
				rewardBtn.GetComponent<Collider>().enabled = false;
			}else
			{
				rewardBtn.color = Color.white;
				rewardBtn.GetComponent<Collider>().enabled = true;
			}
		} else {
			rewardBtn.color = Color.gray;
			rewardBtn.GetComponent<Collider>().enabled = false;
			// The progress fraction is truncated, so 0.456 shows as "45%".
			rewardText.text = (int)(SaveLoadStateGame.Instance ().dataStateGame.getPercentAchivementFinish (id)* 100) + "%";
		}
	}
	
	/// <summary>
	/// Does not check the achievement state itself; it relies on setup having enabled the button's
	/// collider only for finished, unclaimed rows. After saving, setup greys the button and the map
	/// screen rechecks achievements.
	/// </summary>
	public void getReward()
	{
		if(isCoinOpt)
		{
			ConfigGame.tangCoin(rewardValue);
		}
		else{
			ConfigGame.tangGem(rewardValue);

		}
		SoundManager.Instance.soundBtnClick ();
		SaveLoadStateGame.Instance ().dataStateGame.setAchivementBeReceive (id);
		ConfigGame.Save ();
		setup (id, mapScript);
		mapScript.checkAchivementActive ();
	}
}


public class RateApp : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Closes the popup through CloseBtnMapScreen, records through Config that the app was rated,
	/// then opens the store page from Constants.
	/// </summary>
	public void TouchRateApp()
	{
		SoundManager.Instance.soundBtnClick ();
		CloseBtnMapScreen closeBtn =  GetComponent<CloseBtnMapScreen>();
		closeBtn.close ();
		Config.setRateAPP ();
		Application.OpenURL (Constants.LINK_TO_ANRDOIR_RATE);
	}

}
