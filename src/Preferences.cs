/// <summary>
/// Reads and writes the high score in PlayerPrefs under the key "Highscore", returning 0 when no
/// value is stored.
/// </summary>
public static class Preferences
{
    public const string HighScore = "Highscore";

    public static int _HighScore
    {
        get
        {
            return UnityEngine.PlayerPrefs.GetInt(HighScore, 0);
        }
        set
        {
            UnityEngine.PlayerPrefs.SetInt(HighScore, value);
        }
    }
}
