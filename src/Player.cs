/*
 * Plain data holder for run totals, boost and resurrection counts, and the chosen character.
 */
using UnityEngine;

public class Player
{
    public int TotalCoin = 0;
    public int TotalScore = 0;
    public int TotalMeter = 0;

    public int ResurrectionCount;
    public int SmallBoostCount;
    public int BigBoostCount;

    public Character CurrentCharacter = Character.Boy_02;
}
