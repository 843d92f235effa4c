/// <summary>
/// DataCurrentItemInGame.cs
/// The in-game items the player holds and the four that are equipped (listItemSelectInGame).
/// </summary>
public class DataCurrentItemInGame
{
    /// <summary>
    /// Values 0 to 5 index itemInGameNo, and NONE marks an empty or unknown slot.
    /// </summary>
    public enum DATAITEMINGAME { HP = 0, DEF, POWER, SPEED, MELEEMECH, RANGEDMECH, NONE }

    public int[] arrayActive;
    public DATAITEMINGAME[] listActive;

    public DataCurrentItemInGame()
    {
        // The saved array itself is kept, not a copy, because arrays are references, so writes
        // through arrayActive change the saved game.
        arrayActive = SaveLoadStateGame.Instance().dataStateGame.listItemSelectInGame;
        listActive = new DATAITEMINGAME[arrayActive.Length];
        for (int i = 0; i < arrayActive.Length; i++)
        {
            // Any slot outside 0 to 5, such as the default -1, becomes NONE. For example, {2, -1,
            // 5, 7} gives POWER, NONE, RANGEDMECH, NONE.
            listActive[i] = arrayActive[i] >= 0 && arrayActive[i] <= 5 ? (DATAITEMINGAME)arrayActive[i] : DATAITEMINGAME.NONE;
        }
    }

    public int getItemNo(DATAITEMINGAME type)
    {
        return SaveLoadStateGame.Instance().dataStateGame.itemInGameNo[(int)type];
    }

    public void addItemNo(DATAITEMINGAME type)
    {
        // addItemNo and subItemNo change the count in memory only, and Save is a separate call.
        SaveLoadStateGame.Instance().dataStateGame.itemInGameNo[(int)type]++;
    }

    public void subItemNo(DATAITEMINGAME type)
    {
        SaveLoadStateGame.Instance().dataStateGame.itemInGameNo[(int)type]--;
    }

    public void Save()
    {
        ConfigGame.Save();
    }
}
