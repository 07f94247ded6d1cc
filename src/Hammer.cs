/// <summary>
/// Hammer level, the index into GlobalStatic.Up_Infos_Hammer. Only the first level is named; the
/// others are cast from int.
/// </summary>
public enum Hammer
{
    wood
}
