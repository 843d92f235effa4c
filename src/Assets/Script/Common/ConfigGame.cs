/*
 * Static facade over the saved game state. Most getters and setters read or write fields of
 * SaveLoadStateGame.Instance().dataStateGame. Consumable item counts, unlocked shop packs, a pack
 * timer and per-gun and per-hero video counts live directly in PlayerPrefs under their own keys.
 * Setters on dataStateGame only change memory; Save, setDay and the sound and music toggles
 * persist it. The PlayerPrefs lists use '@' between an id and its value and '#' between records,
 * and each get/set pair reads back exactly what its partner writes. Static fields such as
 * typeCampaign, levelMap and isEndlessMode hold session choices that the shown code never saves.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConfigGame
{
	/// <summary>
	/// Same names in the same order as InfoSung.listSung. This order is not the numeric order of
	/// InfoItemGun.TYPE_GUN, so an index into this array is not a TYPE_GUN value.
	/// </summary>
	public static string[] arrNameGun = new string[13]
	{
		"Basic_gun", "Shotgun", "P90", "PPsh_41", "AK-47", "M4A1", "Desert_Scout", "Sniper_rifle", "Lasergun", "M249",
		"Grenade_launcher", "Flamethrower", "Rocket"
	};

	public static string[] arrNameHero = new string[14]
	{
		"1", "2", "3", "4", "5", "6", "7", "8", "9", "10",
		"11", "12", "13", "14"
	};

	public static int typeCampaign = 1;

	public static int levelMap = 1;

	public const int maxLvGun = 10;

	public static bool isEndlessMode = false;

	/// <summary>
	/// Returned by getCurrentGunWithId only when its id matches the requested one; otherwise a new
	/// DataCurrentGunUtils is built.
	/// </summary>
	private static DataCurrentGunUtils dataCurrentGunUtils = null;

	public static bool openCashShop = false;

	public static int index_vao_invent = 0;

	public static int index_vao_shop = 0;

	private const string strItemBullet = "itembullet";

	private const string strItemHP = "itemHP";

	private const string strItemCall = "itemcall";

	private const string strItemHoiSinh = "itemhoisinh";

	private const string strUnlockIdPack = "unlockPackShop";

	private const char chTach1 = '@';

	private const string strCountPack120 = "countPack120";

	private const string strCountBuyVideo = "countVideoBuy";

	private const string strCountBuyHeroVideo = "countVideoBuyHero";

	public static int getCurrentHeroId()
	{
		return SaveLoadStateGame.Instance().dataStateGame.currentHeroId;
	}

	public static DataCurrentGunUtils getCurrentGunIdSelect()
	{
		return getCurrentGunWithId(SaveLoadStateGame.Instance().dataStateGame.currentGunIdSelect);
	}

	/// <summary>
	/// Example: with the field holding id 3, a request for 3 returns that same object. A request
	/// for 5, or any request while the field is null, yields a fresh object for 5.
	/// </summary>
	public static DataCurrentGunUtils getCurrentGunWithId(int id)
	{
		if (dataCurrentGunUtils == null)
		{
			return new DataCurrentGunUtils(id);
		}
		if (dataCurrentGunUtils.id == id)
		{
			return dataCurrentGunUtils;
		}
		return new DataCurrentGunUtils(id);
	}

	public static void setCurrentGunId(int id)
	{
		SaveLoadStateGame.Instance().dataStateGame.currentGunIdSelect = id;
	}

	public static int getCurrentGunIdOptionFirst()
	{
		return SaveLoadStateGame.Instance().dataStateGame.currentGunIdOptionFirst;
	}

	public static int getCurrentGunIdOptionSecond()
	{
		return SaveLoadStateGame.Instance().dataStateGame.currentGunIdOptionSecond;
	}

	public static void setCurrentGunIdOptionFirst(int id)
	{
		SaveLoadStateGame.Instance().dataStateGame.currentGunIdOptionFirst = id;
	}

	public static void setCurrentGunIdOptionTwo(int id)
	{
		SaveLoadStateGame.Instance().dataStateGame.currentGunIdOptionSecond = id;
	}

	public static void setCurrentHeroId(int id)
	{
		SaveLoadStateGame.Instance().dataStateGame.currentHeroId = id;
	}

	/// <summary>
	/// Clamps the coin total to 99999999 before writing, so an over-large amount added by tangCoin
	/// is cut back at the next save.
	/// </summary>
	public static void Save()
	{
		if (getCoin() > 99999999)
		{
			setCoin(99999999);
		}
		SaveLoadStateGame.Instance().Save();
	}

	public static void tangCoin(int tmp)
	{
		SaveLoadStateGame.Instance().dataStateGame.coinNo += tmp;
	}

	public static int getCoin()
	{
		return SaveLoadStateGame.Instance().dataStateGame.coinNo;
	}

	public static void setCoin(int tmp)
	{
		SaveLoadStateGame.Instance().dataStateGame.coinNo = tmp;
	}

	public static void setGem(int tmp)
	{
		SaveLoadStateGame.Instance().dataStateGame.gemNo = tmp;
	}

	public static void tangGem(int tmp)
	{
		SaveLoadStateGame.Instance().dataStateGame.gemNo += tmp;
	}

	public static int getGem()
	{
		return SaveLoadStateGame.Instance().dataStateGame.gemNo;
	}

	/// <summary>
	/// Subtracts with no balance check, so callers compare against getGem or getCoin first or the
	/// stored total can go below zero.
	/// </summary>
	public static void subGem(int tmp)
	{
		SaveLoadStateGame.Instance().dataStateGame.gemNo -= tmp;
	}

	public static void subCoin(int tmp)
	{
		SaveLoadStateGame.Instance().dataStateGame.coinNo -= tmp;
	}

	public static DataCampaignUtils getDataCampaignUtils()
	{
		return new DataCampaignUtils(typeCampaign);
	}

	public static void setDay(int day)
	{
		SaveLoadStateGame.Instance().dataStateGame.daySurvive = day;
		// Shuffles campaign types 1 to 4 into a random order. Each pass picks one of the remaining
		// values (Random.Range excludes its upper bound) and removes it, so the four slots always
		// hold a permutation. Example: picks at index 2, 0, 1, 0 give 3, 1, 4, 2.
		List<int> listTypeCampaign = new List<int> { 1, 2, 3, 4 };
		int[] itemCampaignRandomIndex = new int[4];
		for (int i = 0; i < 4; i++)
		{
			int index = Random.Range(0, listTypeCampaign.Count);
			itemCampaignRandomIndex[i] = listTypeCampaign[index];
			listTypeCampaign.Remove(listTypeCampaign[index]);
		}
		SaveLoadStateGame.Instance().dataStateGame.itemCampaignRandomIndex = itemCampaignRandomIndex;
		Save();
	}

	public static int getDay()
	{
		return SaveLoadStateGame.Instance().dataStateGame.daySurvive;
	}

	public static void toggleSound()
	{
		SaveLoadStateGame.Instance().dataStateGame.sound = !SaveLoadStateGame.Instance().dataStateGame.sound;
		Save();
	}

	public static void toggleMusic()
	{
		SaveLoadStateGame.Instance().dataStateGame.music = !SaveLoadStateGame.Instance().dataStateGame.music;
		Save();
		if (SaveLoadStateGame.Instance().dataStateGame.music)
		{
			// Restarts menu music only on these three screens; elsewhere, turning music on only
			// saves the flag.
			if (LockScene.currentScreen.Equals("IntroScreen") || LockScene.currentScreen.Equals("MapScreen") || LockScene.currentScreen.Equals("ShopScreen"))
			{
				SoundManager.Instance.musicMenuMapShop();
			}
			else if (LockScene.currentScreen.Equals("GamePlay"))
			{
			}
		}
		else
		{
			SoundManager.Instance.stopMusic();
		}
	}

	public static bool isSoundOn()
	{
		return SaveLoadStateGame.Instance().dataStateGame.sound;
	}

	public static bool isMusicOn()
	{
		return SaveLoadStateGame.Instance().dataStateGame.music;
	}

	/// <summary>
	/// Marks as finished each of the four slots whose value, set by setDay, equals the campaign
	/// type. Once all four are finished, the campaign data is reset. Then checkIn runs and the
	/// day's mission count goes up by one.
	/// </summary>
	public static void setFinishCampaign(ModelConfigCampaign.TYPECAMPAIGN typeC)
	{
		for (int i = 0; i < 4; i++)
		{
			if ((int)typeC == SaveLoadStateGame.Instance().dataStateGame.itemCampaignRandomIndex[i])
			{
				SaveLoadStateGame.Instance().dataStateGame.setCampaignFinish(i);
			}
		}
		bool isAllFinish = true;
		for (int j = 0; j < 4; j++)
		{
			if (!SaveLoadStateGame.Instance().dataStateGame.isCampaignFinish(j))
			{
				isAllFinish = false;
			}
		}
		if (isAllFinish)
		{
			SaveLoadStateGame.Instance().dataStateGame.resetCampaignData();
		}
		SaveLoadStateGame.Instance().dataStateGame.checkIn();
		SaveLoadStateGame.Instance().dataStateGame.missionDoneInday++;
	}

	public static DataCurrentItemInGame getSoLuongItemInGame()
	{
		return new DataCurrentItemInGame();
	}

	/// <summary>
	/// Adds the kills to both the daily counter and the lifetime total, calling checkIn first as
	/// the other daily counters here do.
	/// </summary>
	public static void addSoZombieDaGietTrongGame(int soZombie)
	{
		SaveLoadStateGame.Instance().dataStateGame.checkIn();
		SaveLoadStateGame.Instance().dataStateGame.zombieKillInDay += soZombie;
		SaveLoadStateGame.Instance().dataStateGame.soZombieDaGiet += soZombie;
	}

	/// <summary>
	/// Adds to the running total rather than overwriting it; the kill-boss and kill-Jason setters
	/// below behave the same way.
	/// </summary>
	public static void setSoLanChetTrongGame(int SoLanChet)
	{
		SaveLoadStateGame.Instance().dataStateGame.soLanChet += SoLanChet;
	}

	public static void setBiGietBoiJason()
	{
		SaveLoadStateGame.Instance().dataStateGame.biGietBoiJason = true;
	}

	public static void setBiGietBoiBoss()
	{
		SaveLoadStateGame.Instance().dataStateGame.biGietBoiBoss = true;
	}

	public static void setSoLanKillBossTrongGame(int solan)
	{
		SaveLoadStateGame.Instance().dataStateGame.soLanKillBoss += solan;
	}

	public static void setSoLanKillJasonTrongGame(int solan)
	{
		SaveLoadStateGame.Instance().dataStateGame.soLanKillJason += solan;
	}

	public static void setSoPhutChoiDuocTrongEndLessMode(int soPhut)
	{
		SaveLoadStateGame.Instance().dataStateGame.checkIn();
		SaveLoadStateGame.Instance().dataStateGame.timeSurvivalLiveInEndlessMode += soPhut;
		SaveLoadStateGame.Instance().dataStateGame.soPhutChoiDuocTrongEndlessMode += soPhut;
	}

	public static void setReviveLanDauTien()
	{
		SaveLoadStateGame.Instance().dataStateGame.songLaiMotLan = true;
	}

	public static void setFinishTutorInGame()
	{
		Prefs.Instance().setHadFinishTutorInGame();
	}

	public static void addItemBullet(int amountItem)
	{
		// Read-modify-write: the current count, or the default from getItemBullet when the key is
		// absent, plus the amount. Example: with no saved value, addItemBullet(3) stores 5 + 3 =
		// 8. A negative amount subtracts.
		PlayerPrefs.SetInt(strItemBullet, getItemBullet() + amountItem);
	}

	public static int getItemBullet()
	{
		// Defaults when no key exists yet: 5 here, 2 for HP, 2 for the call item and 0 for the
		// HoiSinh item.
		return PlayerPrefs.GetInt(strItemBullet, 5);
	}

	public static void addItemHP(int amountItem)
	{
		PlayerPrefs.SetInt(strItemHP, getItemHP() + amountItem);
	}

	public static int getItemHP()
	{
		return PlayerPrefs.GetInt(strItemHP, 2);
	}

	public static void addItemCall(int amountItem)
	{
		PlayerPrefs.SetInt(strItemCall, getItemCall() + amountItem);
	}

	public static int getItemCall()
	{
		return PlayerPrefs.GetInt(strItemCall, 2);
	}

	public static void addItemHoiSinh(int amountItem)
	{
		PlayerPrefs.SetInt(strItemHoiSinh, getItemHoiSinh() + amountItem);
	}

	public static int getItemHoiSinh()
	{
		return PlayerPrefs.GetInt(strItemHoiSinh, 0);
	}

	/// <summary>
	/// Appends without checking for duplicates, so unlocking an id twice stores it twice.
	/// </summary>
	public static void setUnlockPack(int idPack)
	{
		List<int> listIdUnlockPack = getListIdUnlockPack();
		listIdUnlockPack.Add(idPack);
		saveListIdUnlock(listIdUnlockPack);
	}

	public static List<int> getListIdUnlockPack()
	{
		List<int> list = new List<int>();
		// An empty or absent value gives an empty list. Every '@'-separated piece must parse as an
		// int, or int.Parse throws.
		string @string = PlayerPrefs.GetString("unlockPackShop");
		if (!@string.Equals(string.Empty))
		{
			string[] array = @string.Split('@');
			string[] array2 = array;
			foreach (string s in array2)
			{
				list.Add(int.Parse(s));
			}
		}
		return list;
	}

	/// <summary>
	/// Joins ids with '@': [3, 7] becomes "3@7". An empty list stores an empty string, which
	/// getListIdUnlockPack reads back as an empty list.
	/// </summary>
	public static void saveListIdUnlock(List<int> listId)
	{
		string text = string.Empty;
		for (int i = 0; i < listId.Count; i++)
		{
			if (i > 0)
			{
				text += '@';
			}
			text += listId[i];
		}
		PlayerPrefs.SetString("unlockPackShop", text);
	}

	public static void setStartTimeCountPack120()
	{
		// Stores the current local time as DateTime.ToBinary text, which getActiveTimeCountPack120
		// turns back into a DateTime.
		PlayerPrefs.SetString("countPack120", System.DateTime.Now.ToBinary().ToString());
	}

	public static long getActiveTimeCountPack120()
	{
		// The first call starts the timer, so it returns about 0. Later calls return whole seconds
		// elapsed since the stored start, truncated by the long cast.
		if (PlayerPrefs.GetString("countPack120").Equals(string.Empty))
		{
			setStartTimeCountPack120();
		}
		System.DateTime now = System.DateTime.Now;
		long num = System.Convert.ToInt64(PlayerPrefs.GetString("countPack120"));
		System.DateTime dateTime = System.DateTime.FromBinary(num);
		System.TimeSpan timeSpan = now.Subtract(dateTime);
		return (long)timeSpan.TotalSeconds;
	}

	public static void getCountBuyVideo(AllInfoBuyGunVideo allInfo)
	{
		// Parses records of the form id@count joined by '#', as written by setCountBuyVideo. Each
		// count is copied into the first entry with that gun id. Records with no matching entry
		// are skipped, and entries with no record keep their current value.
		if (PlayerPrefs.GetString("countVideoBuy", string.Empty).Equals(string.Empty))
		{
			return;
		}
		string @string = PlayerPrefs.GetString("countVideoBuy");
		string[] array = @string.Split('#');
		for (int i = 0; i < array.Length; i++)
		{
			string[] array2 = array[i].Split('@');
			int id = int.Parse(array2[0]);
			int num = int.Parse(array2[1]);
			InfoBuyGunVideo[] buyGunVideo = allInfo.BuyGunVideo;
			foreach (InfoBuyGunVideo infoBuyGunVideo in buyGunVideo)
			{
				if (infoBuyGunVideo.idGun == id)
				{
					infoBuyGunVideo.videoXemDuoc = num;
					break;
				}
			}
		}
	}

	public static void setCountBuyVideo(AllInfoBuyGunVideo allInfo)
	{
		// Example: gun 2 with 1 video and gun 5 with 0 produce "2@1#5@0". An empty array writes an
		// empty string, which the getter treats as nothing saved.
		string text = string.Empty;
		for (int i = 0; i < allInfo.BuyGunVideo.Length; i++)
		{
			if (i != 0)
			{
				text += "#";
			}
			text = text + allInfo.BuyGunVideo[i].idGun + "@";
			text += allInfo.BuyGunVideo[i].videoXemDuoc;
		}
		PlayerPrefs.SetString("countVideoBuy", text);
	}

	/// <summary>
	/// Same format and matching rules as getCountBuyVideo, keyed by hero id under its own
	/// PlayerPrefs key.
	/// </summary>
	public static void getCountBuyHeroVideo(AllInfoBuyHeroVideo allInfo)
	{
		if (PlayerPrefs.GetString("countVideoBuyHero", string.Empty).Equals(string.Empty))
		{
			return;
		}
		string @string = PlayerPrefs.GetString("countVideoBuyHero");
		string[] array = @string.Split('#');
		for (int i = 0; i < array.Length; i++)
		{
			string[] array2 = array[i].Split('@');
			int id = int.Parse(array2[0]);
			int num = int.Parse(array2[1]);
			InfoBuyHeroVideo[] buyHeroVideo = allInfo.BuyHeroVideo;
			foreach (InfoBuyHeroVideo infoBuyHeroVideo in buyHeroVideo)
			{
				if (infoBuyHeroVideo.idHero == id)
				{
					infoBuyHeroVideo.videoXemDuoc = num;
					break;
				}
			}
		}
	}

	public static void setCountBuyHeroVideo(AllInfoBuyHeroVideo allInfo)
	{
		string text = string.Empty;
		for (int i = 0; i < allInfo.BuyHeroVideo.Length; i++)
		{
			if (i != 0)
			{
				text += "#";
			}
			text = text + allInfo.BuyHeroVideo[i].idHero + "@";
			text += allInfo.BuyHeroVideo[i].videoXemDuoc;
		}
		PlayerPrefs.SetString("countVideoBuyHero", text);
	}

	/// <summary>
	/// Formats a count of seconds as "HH:MM:SS", or as "MM:SS" when getTimeHour is false, padding
	/// each part to two digits. Example: 3725 gives hours 1, remainder 125, minutes 2 and seconds
	/// 5, so "01:02:05", or "02:05" with the hour dropped. Hours of 100 or more print in full.
	/// </summary>
	public static string getTime(long time, bool getTimeHour)
	{
		int num = (int)(time / 3600);
		long num2 = time % 3600;
		int num3 = (int)(num2 / 60);
		int num4 = (int)(num2 % 60);
		string empty = string.Empty;
		if (getTimeHour)
		{
			if (num < 10)
			{
				empty = "0";
			}
			empty = empty + num + ":";
		}
		if (num3 < 10)
		{
			empty += "0";
		}
		empty = empty + num3 + ":";
		if (num4 < 10)
		{
			empty += "0";
		}
		return empty + num4;
	}
}
