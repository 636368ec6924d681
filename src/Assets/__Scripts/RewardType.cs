/// <summary>
/// Lists three reward kinds, numbered 0 to 2 in declared order.
/// </summary>
public enum RewardType
{
    Character,
    Pet,
    Stage,
}
