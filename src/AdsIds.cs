/// <summary>
/// Publisher settings of this build.
/// </summary>
public class AdsIds
{
    /// <summary>
    /// The publisher account of this build, 1 to 5; AccountSelected shows its panel.
    /// </summary>
    public static int AccountTypeNumber = 1;
}
