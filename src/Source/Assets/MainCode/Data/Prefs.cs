/*
 * Caches one Prefs object and keeps each one-time flag as a PlayerPrefs int, where 1 means set and
 * 0 or missing means not set. The first Instance() call, or the first one after Reload, marks the
 * second map entry if the first entry is already recorded. Reload drops the cache so the next
 * Instance() repeats that check.
 */
using UnityEngine;

/// <summary>
/// Prefs.cs
/// One-time flags of the screens, kept in PlayerPrefs.
/// </summary>
public class Prefs
{
    private static Prefs instance;

    public static Prefs Instance()
    {
        if (instance == null)
        {
            instance = new Prefs();
            // a launch after the one that first entered the map is the second entry
            if (instance.isHadFirstEnterMapScreen())
            {
                PlayerPrefs.SetInt("secondEnterMapScreen", 1);
            }
        }
        return instance;
    }

    public static void Reload()
    {
        instance = null;
    }

    bool get(string key)
    {
        // Any stored value other than 1 reads as false.
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    void set(string key)
    {
        // Flags are only ever set to 1; nothing here clears them.
        PlayerPrefs.SetInt(key, 1);
    }

    public bool isHadFirstEnterMapScreen() { return get("firstEnterMapScreen"); }
    public void setFirstEnterMapScreen() { set("firstEnterMapScreen"); }
    public bool isHadSecondEnterMapScreen() { return get("secondEnterMapScreen"); }
    public bool isHadAppearBuyFirstPack() { return get("appearBuyFirstPack"); }
    public void setHadAppearBuyFirstPack() { set("appearBuyFirstPack"); }
    public bool isHadBuyFirstPack() { return get("buyFirstPack"); }
    public void setHadBuyFirstPack() { set("buyFirstPack"); }
    public bool isHadBuyFirstSpecialPack1() { return get("buyFirstSpecialPack1"); }
    public void setHadBuyFirstSpecialPack1() { set("buyFirstSpecialPack1"); }
    public bool isHideEndlessmodeActiveIcon() { return get("hideEndlessmodeActiveIcon"); }
    public void setHideEndlessmodeActiveIcon() { set("hideEndlessmodeActiveIcon"); }
    public void setHadFinishTutorInGame() { set("finishTutorInGame"); }
}
