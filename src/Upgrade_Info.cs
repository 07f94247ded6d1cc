/*
 * Serializable record for one level of an upgrade track. Gui compares Cost with gold, and the
 * bonus fields carry that level's reward values.
 */
using UnityEngine;

[System.Serializable]
public class Upgrade_Info
{
    public int Cost;
    public string Name="Missing";
    public Sprite sprite;
    public Upgrade Type = Upgrade.Hammer;
    public string Description ="Empty";
    public int Bonus_1;
    public int Bonus_2;
    public int Bonus_3;
}
