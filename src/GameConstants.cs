/// <summary>
/// PlayerPrefs keys.
/// </summary>
public static class GameConstants
{
    public const string keyForUnlockedLevels = "UnlockedLevels";
    public const string keyForLevel = "Level";
}
