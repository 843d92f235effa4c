/// <summary>
/// Holds one daily mission's id, description text and its two rewards, rewardG and rewardC.
/// </summary>
public class ModelConfigDailyMission
{
    public int id, rewardG, rewardC;
    public string decs;

    public ModelConfigDailyMission(int id, string decs, int rewardG, int rewardC)
    {
        this.id = id;
        this.decs = decs;
        this.rewardG = rewardG;
        this.rewardC = rewardC;
    }
}
