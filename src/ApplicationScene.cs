/// <summary>
/// Build switches.
/// </summary>
public static class ApplicationScene
{
    /// <summary>
    /// True in the review (Chinese) build: the language is forced to Chinese, the "ReviewVersion"
    /// object is shown and the info button removed. This build is not the review build.
    /// </summary>
    public static bool VERSIONNUMBER = false;
}
