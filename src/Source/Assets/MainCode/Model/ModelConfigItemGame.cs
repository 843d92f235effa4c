/// <summary>
/// Holds one game item's id, name, price, decsEn and decsVi text, all set by the constructor with
/// no checks.
/// </summary>
public class ModelConfigItemGame
{
    public int id, price;
    public string name, decsEn, decsVi;

    public ModelConfigItemGame(int id, string name, int price, string decsEn, string decsVi)
    {
        this.id = id;
        this.name = name;
        this.price = price;
        this.decsEn = decsEn;
        this.decsVi = decsVi;
    }
}
