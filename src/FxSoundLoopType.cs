/// <summary>
/// How FXPlayer plays its sound: Play = once, Loop = repeated with a delay.
/// </summary>
public enum FxSoundLoopType
{
    Play,
    Loop,
}
