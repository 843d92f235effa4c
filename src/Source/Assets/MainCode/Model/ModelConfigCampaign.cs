/*
 * Holds one campaign day's config as passed to its constructor: the goal for each campaign type,
 * the finish time, coin and gem rewards and the zombie ids.
 */
using System.Collections.Generic;

public class ModelConfigCampaign
{
    /// <summary>
    /// The values start at 1, and DataCampaignUtils casts its int type straight to this enum.
    /// </summary>
    public enum TYPECAMPAIGN { EXTERMINATE = 1, SURVIVAL = 2, DEFENSE = 3, BATTLEFIELD = 4 }

    public int day, timeSurvival, killExtermenate, waveInDefense, timeFinishMap, coinReward, gemReward;
    public List<int> idZombie;

    public ModelConfigCampaign(int day, int timeSurvival, int killExtermenate, int waveInDefense, int timeFinishMap,
        int coinReward, int gemReward, List<int> idZombie)
    {
        this.day = day;
        this.timeSurvival = timeSurvival;
        this.killExtermenate = killExtermenate;
        this.waveInDefense = waveInDefense;
        this.timeFinishMap = timeFinishMap;
        this.coinReward = coinReward;
        this.gemReward = gemReward;
        this.idZombie = idZombie;
    }
}
