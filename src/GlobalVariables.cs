/*
 * Holds state shared across the whole process: a few mutable static flags and a sensitivity value,
 * plus string fields that name stored settings and progress. StoreLock uses the coin and unlock
 * strings here as PlayerPrefs keys.
 */
using UnityEngine;

public class GlobalVariables
{
    public static bool IsRunAgain = false;
    public static bool IsReLoadScene = false;
	
    public static string BGAudioVolume = "BGAudioVolume";
    public static string EffectAudioVolume = "EffectAudioVolume";
    public static string Sensitivity = "Sensitivity";
    public static string PlayerSelectedID = "PlayerSelectedID";

    public static string PreGetDailyTime = "PreGetDailyTime";
    public static string GetTheDailyContinusDays = "GetTheDailyContinusDays";
    public static string SettingMusic = "SettingMusic";
    public static string SettingSound = "SettingSound";

    /// <summary>
    /// Because these fields are static and writable, a change is seen by every reader for the rest
    /// of the process.
    /// </summary>
    public static float SensitivityValue = 1f;
    public static bool IsFirstLogin = true;
    public static bool IsShowStartGUI = true;

    public static string PlayerBestScore = "PlayerBestScore";
    public static string PlayerMostCoins = "PlayerMostCoins";
    public static string PlayerFarthestDistance = "PlayerFarthestDistance";

    public static string PlayerTotalCoins = "PlayerTotalCoins";
    public static string PlayerTotalDistance = "PlayerTotalDistance";
    public static string PlayerTotalLap = "PlayerTotalLap";

    //---------------- motors and props
    public static string UnLockedMotor2 = "UnLockedMotor2";
    /// <summary>
    /// Each unlock key holds a one-element bool array, which StoreLock.Buy writes through
    /// PlayerPrefsX. StoreLock.Refresh treats a missing key as locked.
    /// </summary>
    public static string UnLockedMotor3 = "UnLockedMotor3";
    public static string UnLockedPropMagnet = "UnLockedPropMagnet";
    public static string UnLockedPropRocket = "UnLockedPropRocket";
}
