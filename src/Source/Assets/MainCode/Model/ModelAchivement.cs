/// <summary>
/// Holds one achievement's id, name, two description texts and its rewards. The constructor's last
/// argument, goldReward, is stored as gemReward.
/// </summary>
public class ModelAchivement
{
    public int id, coinReward, gemReward;
    public string name, decsEn, decsVi;

    public ModelAchivement(int id, string name, string decsEn, string decsVi, int coinReward, int goldReward)
    {
        this.id = id;
        this.name = name;
        this.decsEn = decsEn;
        this.decsVi = decsVi;
        this.coinReward = coinReward;
        this.gemReward = goldReward;
    }
}
