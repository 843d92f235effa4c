/*
 * Manages a scene's in-game item buttons and two gun slots, reached through the static Instance.
 * Awake sets up both gun slots from ConfigGame, and Start then fills the item buttons from item
 * counts also read through ConfigGame. Gun calls find their slot by idGun. useItemInGame spends an
 * item, records its use in the saved game state and passes the effect to the player or
 * MainGamePlay. saveDataItemInMap stores bullet counts and item counts.
 */
using System.Collections.Generic;
using UnityEngine;

public class ControlItemInGame : MonoBehaviour
{
    public List<InfoItemInGame> listInfoItem;

    public List<InfoItemGunInGame> listInfoGun;

    private DataCurrentItemInGame dataItem;

    private static ControlItemInGame instance;

    public static ControlItemInGame Instance
    {
        get
        {
            // When no instance is set, this logs an error and still returns null.
            if (instance == null)
            {
                Debug.LogError("MainGamePlay instance does not exist");
            }
            return instance;
        }
    }

    private void Awake()
    {
        // The newest component wins: the earlier one's entire GameObject is destroyed.
        if (instance != null)
        {
            Destroy(instance.gameObject);
        }
        instance = this;
        setInfoGun();
        setActiveGunBG2();
    }

    private void Start()
    {
        setupItemInGame();
    }

    private void Update()
    {
    }

    /// <summary>
    /// Returns suDungDan of the first gun whose idGun matches, or false when no slot matches.
    /// </summary>
    public bool banDanTuSung(int idGun)
    {
        foreach (InfoItemGunInGame eachInfoGun in this.listInfoGun)
        {
            if (eachInfoGun.idGun == idGun)
            {
                return eachInfoGun.suDungDan();
            }
        }
        return false;
    }

    public void tangDan(int indexDan, int idGun)
    {
        foreach (InfoItemGunInGame eachInfoGun in this.listInfoGun)
        {
            if (eachInfoGun.idGun == idGun)
            {
                eachInfoGun.tangDanGun(indexDan);
                break;
            }
        }
    }

    public void refreshDanSung(int idGun)
    {
        foreach (InfoItemGunInGame eachInfoGun in this.listInfoGun)
        {
            if (eachInfoGun.idGun == idGun)
            {
                eachInfoGun.refrestBulletGun();
                break;
            }
        }
    }

    public void setInfoGun()
    {
        // listInfoGun needs at least two entries: index 0 takes the first option id and index 1
        // the second.
        listInfoGun[0].setupUpInfoGun(ConfigGame.getCurrentGunIdOptionFirst());
        listInfoGun[1].setupUpInfoGun(ConfigGame.getCurrentGunIdOptionSecond());
    }

    public void setActiveGunBG(int _currIDBtnGun)
    {
        listInfoGun[0].setActiveGunBG(_currIDBtnGun);
        listInfoGun[1].setActiveGunBG(_currIDBtnGun);
    }

    public void setActiveGunBG2()
    {
        listInfoGun[0].setActiveGunBG2();
        listInfoGun[1].setActiveGunBG2();
    }

    private void setupItemInGame()
    {
        // dataItem is assigned only here, so useItemInGame depends on Start having run.
        dataItem = ConfigGame.getSoLuongItemInGame();
        int slot = 0;
        foreach (InfoItemInGame infoItem in listInfoItem)
        {
            // Only buttons with id 0 are filled, in list order, and each one takes the next
            // listActive entry. For example, with three listActive entries and five id-0 buttons,
            // only the first three are set.
            if (infoItem.id == 0 && slot < dataItem.listActive.Length)
            {
                DataCurrentItemInGame.DATAITEMINGAME typeItem = dataItem.listActive[slot++];
                // NONE gets a count of 0 without calling getItemNo.
                infoItem.setupBtnItem(typeItem, typeItem == DataCurrentItemInGame.DATAITEMINGAME.NONE ? 0 : dataItem.getItemNo(typeItem));
            }
        }
    }

    public void useItemInGame(DataCurrentItemInGame.DATAITEMINGAME typeItem)
    {
        if (typeItem != DataCurrentItemInGame.DATAITEMINGAME.NONE)
        {
            dataItem.subItemNo(typeItem);
            // The flag array is indexed by the enum's integer value, so it must be at least as
            // long as the largest value used.
            SaveLoadStateGame.Instance().dataStateGame.itemInGameUsed[(int)typeItem] = true;
            switch (typeItem)
            {
                case DataCurrentItemInGame.DATAITEMINGAME.HP:
                    MainGamePlay.Instance.controlPlayer.useItemInGame(DataCurrentItemInGame.DATAITEMINGAME.HP);
                    break;
                case DataCurrentItemInGame.DATAITEMINGAME.SPEED:
                    MainGamePlay.Instance.controlPlayer.useItemInGame(DataCurrentItemInGame.DATAITEMINGAME.SPEED);
                    break;
                case DataCurrentItemInGame.DATAITEMINGAME.DEF:
                    MainGamePlay.Instance.controlPlayer.useItemInGame(DataCurrentItemInGame.DATAITEMINGAME.DEF);
                    break;
                case DataCurrentItemInGame.DATAITEMINGAME.POWER:
                    MainGamePlay.Instance.controlPlayer.useItemInGame(DataCurrentItemInGame.DATAITEMINGAME.POWER);
                    break;
                case DataCurrentItemInGame.DATAITEMINGAME.RANGEDMECH:
                    // RANGEDMECH maps to vehicle 2 and MELEEMECH to vehicle 1.
                    MainGamePlay.Instance.useVehicle(2);
                    break;
                case DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH:
                    MainGamePlay.Instance.useVehicle(1);
                    break;
            }
        }
    }

    public void saveDataItemInMap()
    {
        saveDataGun();
        // The null check covers a save that happens before Start has loaded dataItem.
        if (dataItem != null)
        {
            dataItem.Save();
        }
    }

    public void saveDataGun()
    {
        foreach (InfoItemGunInGame infoGun in listInfoGun)
        {
            // Slots with idGun 0 are skipped, so their bullet counts are never saved.
            if (infoGun.idGun != 0)
            {
                infoGun.dataGun.SaveBulletNo();
            }
        }
    }
}
