/*
 * Data classes for shop packs and video-unlock counts, read with Unity's JsonUtility. Each All
 * wrapper holds one array whose field name must match the JSON key. It loads its text from a
 * TextAsset in Resources and offers a linear lookup by id.
 */
using System;
using UnityEngine;

[Serializable]
public class AllInfoBuyGunVideo {
    public InfoBuyGunVideo[] BuyGunVideo;

    public static AllInfoBuyGunVideo CreateFromJSON(string jsonString) {
        // Resources.Load takes a path, without extension, relative to a Resources folder.
        string str = (Resources.Load(jsonString) as TextAsset).text;
        return UnityEngine.JsonUtility.FromJson<AllInfoBuyGunVideo>(str);
    }

    public InfoBuyGunVideo getItemPack(int idGun) {
        InfoBuyGunVideo infoUseItemVideo = null;
        // Returns the first entry with a matching idGun, or null when none matches.
        foreach (InfoBuyGunVideo item in BuyGunVideo) {
            if (item.idGun == idGun) {
                infoUseItemVideo = item;
                break;
            }
        }
        return infoUseItemVideo;
    }
}

[Serializable]
public class AllInfoBuyHeroVideo {
    public InfoBuyHeroVideo[] BuyHeroVideo;

    public static AllInfoBuyHeroVideo CreateFromJSON(string jsonString) {
        string str = (Resources.Load(jsonString) as TextAsset).text;
        return UnityEngine.JsonUtility.FromJson<AllInfoBuyHeroVideo>(str);
    }

    public InfoBuyHeroVideo getItemPack(int idHero) {
        InfoBuyHeroVideo infoUseItemVideo = null;
        // Returns the first entry with a matching idHero, or null when none matches.
        foreach (InfoBuyHeroVideo item in BuyHeroVideo) {
            if (item.idHero == idHero) {
                infoUseItemVideo = item;
                break;
            }
        }
        return infoUseItemVideo;
    }
}

[Serializable]
public class AllInfoPack {
    public InfoItemPack[] AllInfoItemPack;


    public static AllInfoPack CreateFromJSON(string jsonString) {
        // Once loaded, a downloaded pack string takes precedence over the bundled resource.
        if (GetDataFromDropbox.instance != null && GetDataFromDropbox.instance.isLoaded) {
            return CreateFromJSONStrJson(GetDataFromDropbox.instance.jsonShopPack);
        }
        string str = (Resources.Load(jsonString) as TextAsset).text;
        return UnityEngine.JsonUtility.FromJson<AllInfoPack>(str);
    }

    public static AllInfoPack CreateFromJSONStrJson(string jsonString) {
        return UnityEngine.JsonUtility.FromJson<AllInfoPack>(jsonString);
    }

    public InfoItemPack getItemPack(int id) {
        InfoItemPack infoSale = null;
        foreach (InfoItemPack item in AllInfoItemPack) {
            if (item.id == id) {
                infoSale = item;
                break;
            }
        }
        return infoSale;
    }
}

[Serializable]
public class InfoBuyGunVideo {
    public int idGun;
    public int SlViewBuy;
    /// <summary>
    /// NonSerialized keeps JsonUtility from reading it, so it starts at 0 and counts watched videos
    /// at runtime against SlViewBuy.
    /// </summary>
    [NonSerialized]
    public int videoXemDuoc;
}

[Serializable]
public class InfoBuyHeroVideo {
    public int idHero;
    public int SlViewBuy;
    /// <summary>
    /// Not read from JSON; it counts watched videos at runtime and is compared with SlViewBuy to
    /// unlock the hero.
    /// </summary>
    [NonSerialized]
    public int videoXemDuoc;
}

[Serializable]
public class InfoItemPack {
    public int id;
    public string inappID;
    public int type;
    public string title;
    public bool isSale;
    public string nameIcon;
    public int indexIcon;
    public int cashThem;

    public int goldThem;
    public String nameItem1;
    public String nameItem2;
    public int slItem1;
    public int slItem2;
    public float giaMua;
    public float giaChuaGiam;
    public int typeCoinBuy;
    public long timeLeft;
    public InfoRewadPack[] rewards;
}

[Serializable]
public class InfoRewadPack {
    public int idReward;
    public int amount;
}
