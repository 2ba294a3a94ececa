/// <summary>
/// The "Photo" page the mini-games go to when a game ends. Entering it counts as having played the
/// photo part, which lets the second half of the main-street tutorial run.
/// </summary>
public class PhotoScene : PMiniGame
{
    /// <summary>
    /// Set when the AR photo button was pressed; Snapshot sends its analytics event once and clears it.
    /// </summary>
    public static bool isClickARPhotoBtn;

    protected override PageNumber GetPageNum()
    {
        return PageNumber.Photo;
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();
        MainScene.havePlayAR = true;
    }
}
