/// <summary>
/// Holds only a purchase-state enum, whose one value, Buy, is fixed at 2.
/// </summary>
public class DB
{
    public enum IsBuyType
    {
        Buy = 2,
    }
}
