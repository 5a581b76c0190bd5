/// <summary>
/// Touch flags written by TouchControlScript's buttons.
/// </summary>
public class StaticVariables1
{
    public static bool doAtk1Down;
    public static bool doAtk1DownAnim2;
    public static bool Sword;
    public static bool JumpBool;
    public static bool climbBool;
    public static bool climbBoolShort;
    // 1 forward, 0 none, -1 backward
    public static int ForwardBAckWard;
}
