using UnityEngine;

/// <summary>
/// 音效播放器
/// </summary>
public class FXPlayer : MonoBehaviour
{
    /// <summary>
    /// 音效资源
    /// </summary>
    [Header("音效资源")]
    public AudioClip clip;
	/// <summary>
	/// 是否循环
	/// </summary>
	[Header("是否循环")]
	public FxSoundLoopType loopType;

	/// <summary>
	/// 播放延迟
	/// </summary>
	[Header("播放延迟")]
	public float delay = 0;

    private int effectId = 0;

    // Use this for initialization
    private void Start()
    {
		// With no clip, nothing is played and nothing is stopped.
		if (clip == null)
			return;
		
		// Play is one-shot and ignores delay; only Loop honours it.
		if (loopType == FxSoundLoopType.Play)
		{
			WJSound2D.PlayEffectOneShot(clip, 1f);
		}
		else if (loopType == FxSoundLoopType.Loop)
		{
			effectId = WJSound2D.PlayEffect(clip, true, 1f, delay);
		}
    }

    private void OnDestroy()
    {
		if (clip == null)
			return;
		
        WJSound2D.StopEffect(effectId);
    }
}
