/// <summary>
/// DataCampaignUtils.cs
/// The campaign being played: its type and the current day's config.
/// </summary>
public class DataCampaignUtils
{
    public ModelConfigCampaign.TYPECAMPAIGN type;
    public ModelConfigCampaign infoDetailCampaign;

    public DataCampaignUtils(int type)
    {
        this.type = (ModelConfigCampaign.TYPECAMPAIGN)type;
        infoDetailCampaign = ControlConfigCampaign.getData(System.Math.Min(ConfigGame.getDay(), ControlConfigCampaign.numb));
    }
}
