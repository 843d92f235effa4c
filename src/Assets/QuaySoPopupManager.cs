/*
 * Drives the three lucky-wheel reels, which pay out in coins, gems and items. Each quay method
 * checks for a free daily spin or enough currency, charges the spin, starts the reel and locks
 * every spin button. When a reel stops, finishXoay is called with the reel (cot) and slot (id) and
 * pays the prize. Coins and gems count up over half a second through a coroutine. Spin
 * availability is worked out again in checkBtnXoay, which is also the only place that clears the
 * isXoay flags that block a second spin. If the popup closes while a reward is still counting,
 * OnDisable writes the full total.
 */
using UnityEngine;
using System.Collections;

public class QuaySoPopupManager : MonoBehaviour
{

    /// <summary>
    /// These are the reels for cot 1, 2 and 3 respectively, and each must be assigned, because
    /// checkBtnXoay calls into all three.
    /// </summary>
    public ControlQuaySo controlQuayCoin;
    public ControlQuaySo controlQuayGem;
    public ControlQuaySo controlQuayItem;

    /// <summary>
    /// A flag is set when its reel starts spinning and cleared only by checkBtnXoay, which runs
    /// once the prize has been paid.
    /// </summary>
    public bool isXoayCoin = false;
    public bool isXoayGem = false;
    public bool isXoayItem = false;

    /// <summary>
    /// These hold the target balance while a count-up coroutine runs, and -1 means none is pending.
    /// </summary>
    int coinEnd = -1;
    int gemEnd = -1;

    // Use this for initialization
    void Start()
    {
        checkBtnXoay();
    }

    void OnEnable()
    {
        checkBtnXoay();
    }

    // closed while a reward counts up: the balance gets the whole reward
    void OnDisable()
    {
        if (coinEnd >= 0 || gemEnd >= 0)
        {
            if (coinEnd >= 0) SaveLoadStateGame.Instance().dataStateGame.coinNo = coinEnd;
            if (gemEnd >= 0) SaveLoadStateGame.Instance().dataStateGame.gemNo = gemEnd;
            SaveLoadStateGame.Instance().Save();
            coinEnd = gemEnd = -1;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// For each reel, a free spin today enables the button with true. Otherwise the button is
    /// enabled with false if the player can pay, which means 10000 coins for the coin reel and 5
    /// gems for the gem and item reels. If the player can't pay, the button is disabled.
    /// </summary>
    void checkBtnXoay()
    {
        // check xoay dong
        if (SaveLoadStateGame.Instance().dataStateGame.freeXoayCoinToday)
        {
            controlQuayCoin.enableXoayBtn(true);
        }
        else
        {
            if (ConfigGame.getCoin() >= 10000)
			{
				controlQuayCoin.enableXoayBtn(false);
				
			}
			else
			{
				controlQuayCoin.disableXoayBtn();
			}
        }

        if (SaveLoadStateGame.Instance().dataStateGame.freeXoayGemToday)
        {
            controlQuayGem.enableXoayBtn(true);
        }
        else
        {
			if (ConfigGame.getGem() >= 5)
			{
				controlQuayGem.enableXoayBtn(false);
				
			}
			else
			{
				controlQuayGem.disableXoayBtn();
			}
        }

        if (SaveLoadStateGame.Instance().dataStateGame.freeXoayItemToday)
        {
            controlQuayItem.enableXoayBtn(true);
        }
        else
        {
			if (ConfigGame.getGem() >= 5)
			{
				controlQuayItem.enableXoayBtn(false);
				
			}
			else
			{
				controlQuayItem.disableXoayBtn();
			}
        }

        // Clearing all three flags here is what allows the next spin, so any path that finishes a
        // spin must reach this method.
        isXoayItem = false;
        isXoayGem = false;
        isXoayCoin = false;

    }

    /// <summary>
    /// Slot ids are 1-based and match the TYPECOT enums by position, where id n is enum entry n-1.
    /// For example, cot 1 id 8 is C200000C and pays 200000 coins, and cot 3 id 3 is Armor1 and adds
    /// one DEF item. Ids outside 1 to 12 pay nothing.
    /// </summary>
    public void finishXoay(int cot, int id)
    {
		SoundManager.Instance.nhatitem();
        // On the coin reel, ids 1 to 9 pay coins and ids 10 to 12 pay 1, 2 or 5 gems. Both payouts
        // run as coroutines, and those coroutines call checkBtnXoay when they finish.
        if (cot == 1)
        {
            if (id == 1)
            {
                tangCoin(5000);
            }
            else if (id == 2)
            {
                tangCoin(6000);
            }
            else if (id == 3)
            {
                tangCoin(8000);
            }
            else if (id == 4)
            {
                tangCoin(12000);
            }
            else if (id == 5)
            {
                tangCoin(15000);
            }
            else if (id == 6)
            {
                tangCoin(20000);
            }
            else if (id == 7)
            {
                tangCoin(50000);
            }
            else if (id == 8)
            {
                tangCoin(200000);
            }
            else if (id == 9)
            {
                tangCoin(1000000);
            }
            else if (id == 10)
            {
                tangGem(1);
            }
            else if (id == 11)
            {
                tangGem(2);
            }
            else if (id == 12)
            {
                tangGem(5);
            }
        }
        else if (cot == 2)
        {
            // The gem reel pays gems only, from 2 at id 1 up to 1000 at id 12.
            if (id == 1)
            {
                tangGem(2);
            }
            else if (id == 2)
            {
                tangGem(3);
            }
            else if (id == 3)
            {
                tangGem(4);
            }
            else if (id == 4)
            {
                tangGem(6);
            }
            else if (id == 5)
            {
                tangGem(8);
            }
            else if (id == 6)
            {
                tangGem(10);
            }
            else if (id == 7)
            {
                tangGem(15);
            }
            else if (id == 8)
            {
                tangGem(20);
            }
            else if (id == 9)
            {
                tangGem(50);
            }
            else if (id == 10)
            {
                tangGem(100);
            }
            else if (id == 11)
            {
                tangGem(500);
            }
            else if (id == 12)
            {
                tangGem(1000);
            }
        }
        else if (cot == 3)
        {
            // On the item reel, odd ids add one item and even ids add two, in the order HP, DEF,
            // POWER, SPEED, MELEEMECH, RANGEDMECH. For example, id 6 adds two POWER.
            if (id == 1)
            {
                DataCurrentItemInGame currentItemInGame = ConfigGame.getSoLuongItemInGame();
                currentItemInGame.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.HP);
                currentItemInGame.Save();

            }
            else if (id == 2)
            {

                DataCurrentItemInGame currentItemInGame = ConfigGame.getSoLuongItemInGame();
                currentItemInGame.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.HP);
                currentItemInGame.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.HP);
                currentItemInGame.Save();
            }
            else if (id == 3)
            {

                DataCurrentItemInGame currentItemInGame = ConfigGame.getSoLuongItemInGame();
                currentItemInGame.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.DEF);
                currentItemInGame.Save();
            }
            else if (id == 4)
            {
                DataCurrentItemInGame currentItemInGame = ConfigGame.getSoLuongItemInGame();
                currentItemInGame.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.DEF);
                currentItemInGame.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.DEF);
                currentItemInGame.Save();
            }
            else if (id == 5)
            {
                DataCurrentItemInGame currentItemInGame = ConfigGame.getSoLuongItemInGame();
                currentItemInGame.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.POWER);
                currentItemInGame.Save();
            }
            else if (id == 6)
            {
                DataCurrentItemInGame currentItemInGame = ConfigGame.getSoLuongItemInGame();
                currentItemInGame.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.POWER);
                currentItemInGame.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.POWER);
                currentItemInGame.Save();
            }

            else if (id == 7)
            {
                DataCurrentItemInGame currentItemInGame = ConfigGame.getSoLuongItemInGame();
                currentItemInGame.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.SPEED);
                currentItemInGame.Save();
            }
            else if (id == 8)
            {
                DataCurrentItemInGame currentItemInGame = ConfigGame.getSoLuongItemInGame();
                currentItemInGame.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.SPEED);
                currentItemInGame.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.SPEED);
                currentItemInGame.Save();
            }
            else if (id == 9)
            {
                DataCurrentItemInGame currentItemInGame = ConfigGame.getSoLuongItemInGame();
                currentItemInGame.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH);
                currentItemInGame.Save();
            }
            else if (id == 10)
            {
                DataCurrentItemInGame currentItemInGame = ConfigGame.getSoLuongItemInGame();
                currentItemInGame.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH);
                currentItemInGame.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.MELEEMECH);
                currentItemInGame.Save();
            }
            else if (id == 11)
            {

                DataCurrentItemInGame currentItemInGame = ConfigGame.getSoLuongItemInGame();
                currentItemInGame.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.RANGEDMECH);
                currentItemInGame.Save();
            }
            else if (id == 12)
            {
                DataCurrentItemInGame currentItemInGame = ConfigGame.getSoLuongItemInGame();
                currentItemInGame.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.RANGEDMECH);
                currentItemInGame.addItemNo(DataCurrentItemInGame.DATAITEMINGAME.RANGEDMECH);
                currentItemInGame.Save();
            }

            
            // Item payouts have no coroutine, so the buttons and flags are reset here straight
            // away.
            checkBtnXoay();
            ConfigGame.Save();
        }

        // If a CloseBtnMapScreen sits on this object and its links to the map screen control are
        // set, the map screen re-checks its wheel state. When either link is null, the empty
        // branch skips that step.
        CloseBtnMapScreen closeBtn = GetComponent<CloseBtnMapScreen>();
        if (closeBtn != null)
        {
            if (closeBtn.popupManager == null ||
            closeBtn.popupManager.mapScreenControlSript == null)
            {
            }
            else
            {
                closeBtn.popupManager.mapScreenControlSript.checkQuaysoActive();
            }

        }
    }

    // +coin



    public void tangCoin(int x)
    {
        // The reward is applied over the following frames, not at once, so the balance is final
        // only when the coroutine ends.
        StartCoroutine(chayTangCoin(x));
    }

    // +gem
    public void tangGem(int x)
    {
        StartCoroutine(chayTangGem(x));
    }

    /// <summary>
    /// Over 0.5 s this scales the gap by elapsed time. Take 1000 coins plus 5000 with frames of 0.2
    /// s: t=0.2 gives 3000, t=0.4 gives 5000, and t=0.6 gives 7000 before the loop exits. The line
    /// after the loop then sets the exact 6000.
    /// </summary>
    IEnumerator chayTangCoin(int x)
    {
        float timeRun = 0.5f;
        float t = 0;

        float begin = SaveLoadStateGame.Instance().dataStateGame.coinNo;
        float end = SaveLoadStateGame.Instance().dataStateGame.coinNo + x;
        // The target is stored before counting starts, because Unity stops this coroutine when the
        // object is deactivated. In that case the lines after the loop never run, and OnDisable
        // applies the total instead.
        coinEnd = (int)end;

        while (t <= timeRun)
        {
            t = t + Time.deltaTime;
            SaveLoadStateGame.Instance().dataStateGame.coinNo = (int)(begin + (end - begin) * t / timeRun);
            yield return null;
        }

        SaveLoadStateGame.Instance().dataStateGame.coinNo = (int)end;
        // It is cleared once the exact total is written, so a later OnDisable leaves the balance
        // alone.
        coinEnd = -1;

        SaveLoadStateGame.Instance().Save();


        // This re-enables the buttons against the new balance and clears the spin flags.
        checkBtnXoay();

    }

    IEnumerator chayTangGem(int x)
    {
        float timeRun = 0.5f;
        float t = 0;

        float begin = SaveLoadStateGame.Instance().dataStateGame.gemNo;
        float end = SaveLoadStateGame.Instance().dataStateGame.gemNo + x;
        // This is the same count-up as chayTangCoin, with gemEnd letting OnDisable finish an
        // interrupted gem reward.
        gemEnd = (int)end;

        while (t <= timeRun)
        {
            t = t + Time.deltaTime;
            SaveLoadStateGame.Instance().dataStateGame.gemNo = (int)(begin + (end - begin) * t / timeRun);
            yield return null;
        }

        SaveLoadStateGame.Instance().dataStateGame.gemNo = (int)end;
        gemEnd = -1;

        SaveLoadStateGame.Instance().Save();
        checkBtnXoay();
    }

    /// <summary>
    /// Every reel is locked while one spins, so no second spin can be paid for until checkBtnXoay
    /// runs.
    /// </summary>
    void disableAllXoayBtn()
    {
        controlQuayCoin.disableXoayBtn();
        controlQuayGem.disableXoayBtn();
        controlQuayItem.disableXoayBtn();
    }

    /// <summary>
    /// The free daily spin takes priority over payment: with a free spin available, no coins are
    /// taken and the free flag is spent instead.
    /// </summary>
    public void quayCoin()
    {
        // This ignores the tap while any reel is still spinning or paying out.
        if (isAnyXoayActive())
        {
            return;
        }

        bool okQuay = false;

        if (SaveLoadStateGame.Instance().dataStateGame.freeXoayCoinToday)
        {
            okQuay = true;
        }
        else
        {
            if (ConfigGame.getCoin() >= 10000)
            {
                okQuay = true;
            }
        }

        if (okQuay)
        {
            SoundManager.Instance.soundBtnClick();

            if (!SaveLoadStateGame.Instance().dataStateGame.freeXoayCoinToday)
            {
                // The 10000-coin charge matches the threshold checkBtnXoay uses to enable this
                // button.
                ConfigGame.subCoin(10000);
            }
            else
            {
                SaveLoadStateGame.Instance().dataStateGame.freeXoayCoinToday = false;
            }

            controlQuayCoin.xoay();

            isXoayCoin = true;

            disableAllXoayBtn();
        }

    }

    /// <summary>
    /// The logic mirrors quayCoin but charges 5 gems, and the free gem spin is checked in the same
    /// condition as the balance.
    /// </summary>
    public void quayGem()
    {
        if (isAnyXoayActive())
        {
            return;
        }

        if (ConfigGame.getGem() >= 5 ||
           SaveLoadStateGame.Instance().dataStateGame.freeXoayGemToday == true)
        {
            SoundManager.Instance.soundBtnClick();

            if (!SaveLoadStateGame.Instance().dataStateGame.freeXoayGemToday)
            {
                ConfigGame.subGem(5);
            }
            else
            {
                SaveLoadStateGame.Instance().dataStateGame.freeXoayGemToday = false;
            }

            controlQuayGem.xoay();

            isXoayGem = true;

            disableAllXoayBtn();
        }


    }

    /// <summary>
    /// The item reel is paid in gems like the gem reel, but it has its own free daily flag.
    /// </summary>
    public void quayItem()
    {
        if (isAnyXoayActive())
        {
            return;
        }

        if (ConfigGame.getGem() >= 5 ||
           SaveLoadStateGame.Instance().dataStateGame.freeXoayItemToday == true)
        {
            SoundManager.Instance.soundBtnClick();

            if (!SaveLoadStateGame.Instance().dataStateGame.freeXoayItemToday)
            {
                ConfigGame.subGem(5);
            }
            else
            {
                SaveLoadStateGame.Instance().dataStateGame.freeXoayItemToday = false;
            }

            controlQuayItem.xoay();

            isXoayItem = true;

            disableAllXoayBtn();
        }


    }

    /// <summary>
    /// This is true from the moment a spin starts until checkBtnXoay runs after the payout.
    /// </summary>
    public bool isAnyXoayActive()
    {
        return (isXoayCoin || isXoayGem || isXoayItem);
    }

    /// <summary>
    /// These mirror QuaySoItem's enums. The entry order is the slot order that finishXoay's id-1
    /// mapping relies on.
    /// </summary>
    public enum TYPECOT1
    {
        C5000,
        C6000,
        C8000,
        C12000,
        C15000,
        C20000,
        C50000,
        C200000C,
        C1000000,
        G1,
        G2,
        G5
    };

    public enum TYPECOT2
    {
        G2,
        G3,
        G4,
        G6,
        G8,
        G10,
        G15,
        G20,
        G50,
        G100,
        G500,
        G1000,
    };

    public enum TYPECOT3
    {
        HP1,
        HP2,
        Armor1,
        Armor2,
        Attack1,
        Attack2,
        Speed1,
        Speed2,
        Melee1,
        Melee2,
        Ranged1,
        Ranged2
    };
}
