/// <summary>
/// Constants shared by several scenes.
/// </summary>
public static class GlobalParam
{
    /// <summary>
    /// SoundTemplate key of the hint played when an item is unlocked by a reward ("common_unlock").
    /// </summary>
    public const string NEW_REWRAD_HINT_AUDIO = "general:008";
}
