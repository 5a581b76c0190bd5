/// <summary>
/// Values kept between scenes. Cash and CharPrefs are PlayerPrefs keys; hero i is owned when
/// CharPrefs + i holds 1.
/// </summary>
public class StaticVariables
{
    public static string Cash = "Cash";
    public static string CharPrefs = "CharPrefs";
    public static int CharacterPrice = 500;

    // The level being played, 1 to 10
    public static int levelId = 1;
    // The chosen hero, 0 to 5
    public static int CharachterId;
    public static bool islevelcomplete;
    // -1 left, 0 none, 1 right
    public static int LeftRight;
}
