/// <summary>
/// Kinds of falling item; Scene sets one per item prefab, TNT being the only malus.
/// </summary>
public enum Item_
{
    wooden_chest,
    Iron_chest,
    Gold_chest,
    Diamond_chest,
    Gold_B,
    pts_B,
    Diamonds_B,
    TNT,
    Potion_Rain_Gold,
    Potion_Rage,
    Potion_double_pts,
    Potion_double_tap
}
