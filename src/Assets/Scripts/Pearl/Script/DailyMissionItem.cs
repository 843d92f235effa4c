/*
 * Shows one daily mission row. setup loads the mission config for the id, then shows its
 * description and reward. checkReward sets the button state from the saved daily progress. The
 * reward is gems when rewardC is zero and coins otherwise. getReward pays out on that same rule,
 * marks the id as rewarded in saved state, saves, and runs the check again so the button turns
 * gray. Ids 1 to 3 track zombie kills, ids 4 and 5 track missions done, and ids 6 and 7 track
 * endless mode survival, each against its own target.
 */
using UnityEngine;

public class DailyMissionItem : MonoBehaviour
{
    public tk2dTextMesh decsT;
    public int id;
    public tk2dTextMesh rewardValueT;
    public tk2dTextMesh rewardBtnText;
    public tk2dSprite iconTypeReward;
    public tk2dSprite rewardBtn;

    public ModelConfigDailyMission model;

    void Start()
    {
    }

    /// <summary>
    /// setup must run before getReward or checkReward, because both read id and model.
    /// DailyMissionControlManager calls it right after creating the row.
    /// </summary>
    public void setup(int id)
    {
        this.id = id;
        model = ControlConfigDailyMission.getData(id);
        decsT.text = model.decs;
        // If both rewards are nonzero, the row shows and pays only coins.
        if (model.rewardC == 0)
        {
            rewardValueT.text = model.rewardG + "";
            iconTypeReward.SetSprite ("diamond");
        }
        else
        {
            rewardValueT.text = model.rewardC + "";
            iconTypeReward.SetSprite("coin");
        }
        checkReward(); 
    }

// Update is called once per frame
    void Update()
    {
	
    }

    public void enableReward()
    {
        rewardBtn.color = Color.white;
        rewardBtn.GetComponent<Collider>().enabled = true;
        rewardBtnText.text = "REWARD";
    }

    /// <summary>
    /// percent is a fraction of the target. The cast truncates, so 0.999 shows "99%".
    /// </summary>
    public void disableReward(float percent)
    {
        rewardBtn.color = Color.gray;
        rewardBtn.GetComponent<Collider>().enabled = false;
        rewardBtnText.text = (int)(percent * 100) + "%";
    }

    /// <summary>
    /// This looks like the disabled state, but the label reads REWARD instead of a percentage. A
    /// claimed row differs from an unfinished one only by this text.
    /// </summary>
    public void setRewardHadBeenReceived()
    {
        rewardBtn.GetComponent<Collider>().enabled = false;
        rewardBtn.color = Color.gray;
        rewardBtnText.text = "REWARD";
    }

    /// <summary>
    /// There is no target check here. The button is clickable only after enableReward has turned
    /// its collider on.
    /// </summary>
    public void getReward()
    {
        SoundManager.Instance.soundBtnClick();
        if (model.rewardC == 0)
        {
            ConfigGame.tangGem(model.rewardG);
        }
        else
        {
            ConfigGame.tangCoin(model.rewardC);
        }
        SaveLoadStateGame.Instance().dataStateGame.setDailyMissionHadBeenReward(id);
        ConfigGame.Save();
        checkReward();
    }

    public void checkReward()
    {
        
       // When checkIn returns false, the row shows 0% and cannot be clicked, whatever the progress
       // or earlier claims are.
       if (SaveLoadStateGame.Instance().dataStateGame.checkIn() == true)
       {
           // Ids already claimed skip the progress check and go straight to the claimed look.
           if (SaveLoadStateGame.Instance().dataStateGame.checkDailyMissionHadBeenReward(id) == false)
           {

               if (id == 1)
               {
                   // Below the target the row shows progress, so 40 kills against 100 gives 0.4
                   // and reads "40%".
                   if (SaveLoadStateGame.Instance().dataStateGame.zombieKillInDay >= 100)
                   {
                       enableReward();
                   }
                   else
                   {
                       disableReward(SaveLoadStateGame.Instance().dataStateGame.zombieKillInDay / 100.0f);
                   }

               }
               else
               {
                   if (id == 2)
                   {

                       if (SaveLoadStateGame.Instance().dataStateGame.zombieKillInDay >= 300)
                       {
                           enableReward();
                           
                       }
                       else
                       {
                           disableReward(SaveLoadStateGame.Instance().dataStateGame.zombieKillInDay / 300.0f);
                       }

                   }
                   else
                   {
                       if (id == 3)
                       {
                           if (SaveLoadStateGame.Instance().dataStateGame.zombieKillInDay >= 500)
                           {
                               enableReward();
                           }
                           else
                           {
                               disableReward(SaveLoadStateGame.Instance().dataStateGame.zombieKillInDay / 500.0f);
                           }

                       }
                       else
                       {
                           if (id == 4)
                           {
                               // Ids 4 and 5 need 3 and 7 missions done. For example, 2 of 3 gives
                               // 0.666 and shows "66%".
                               if (SaveLoadStateGame.Instance().dataStateGame.missionDoneInday >= 3)
                               {
                                   enableReward();
                               }
                               else
                               {
                                   disableReward(SaveLoadStateGame.Instance().dataStateGame.missionDoneInday / 3.0f);
                               }

                           }
                           else
                           {
                               if (id == 5)
                               {
                                   if (SaveLoadStateGame.Instance().dataStateGame.missionDoneInday >= 7)
                                   {
                                       enableReward();
                                   }
                                   else
                                   {
                                       disableReward(SaveLoadStateGame.Instance().dataStateGame.missionDoneInday / 7.0f);
                                   }

                               }
                               else
                               {
                                   if (id == 6)
                                   {
                                       // Ids 6 and 7 compare endless survival to 1 and 3. A value
                                       // of 2 against 3 shows "66%".
                                       if (SaveLoadStateGame.Instance().dataStateGame.timeSurvivalLiveInEndlessMode >= 1)
                                       {
                                           enableReward();
                                       }
                                       else
                                       {
                                           disableReward(SaveLoadStateGame.Instance().dataStateGame.timeSurvivalLiveInEndlessMode / 1.0f);
                                       }

                                   }
                                   else
                                   {
                                       // If an unclaimed row has an id outside 1 to 7, its button
                                       // is left untouched.
                                       if (id == 7)
                                       {
                                           if (SaveLoadStateGame.Instance().dataStateGame.timeSurvivalLiveInEndlessMode >= 3)
                                           {
                                               enableReward();
                                           }
                                           else
                                           {
                                               disableReward(SaveLoadStateGame.Instance().dataStateGame.timeSurvivalLiveInEndlessMode / 3.0f);
                                           }

                                       }
                                   }
                               }
                           }
                       }
                   }
               }
           }
            else
            {
                setRewardHadBeenReceived();
            }
        } else
        {
            disableReward(0);
        }
    }
}
