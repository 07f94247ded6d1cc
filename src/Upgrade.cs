/// <summary>
/// Upgrade kinds; Scene gives each a shop slot, except ADS.
/// </summary>
public enum Upgrade
{
    Hammer,
    Block,
    book_archi,
    book_gold,
    MoreTap,
    AutoClick,
    Lucky,
    MoreTime,
    Sword,
    ObsidianSword,
    Armor,
    ADS
}
