/// <summary>
/// Block level, the index into GlobalStatic.Up_Infos_Blocks. Only the first level is named; the
/// others are cast from int.
/// </summary>
public enum Blocks
{
    Dirt
}
