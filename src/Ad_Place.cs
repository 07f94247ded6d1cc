/// <summary>
/// Names where an ad may go: both places, the jackpot only or the shop only.
/// </summary>
public enum Ad_Place
{
    Both,
    JackpotOnly,
    ShopOnly
}
