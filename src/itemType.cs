/// <summary>
/// The kinds of pickup that items.cs picks from, in the order of its cases 0-3.
/// </summary>
public enum itemType
{
    power,
    moreTime,
    guide,
    random
}
