// Stand-in for the maker's WJ framework: WJSound2D, the 2D sound player. There is no audio device: it keeps the record of what plays.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An effect plays from its start (after its delay) for its clip's length; a looping one until stopped.
/// While muted, or without a clip, an effect still gets a new id but does not play.
/// </summary>
public static class WJSound2D
{
    public delegate void EventMute(bool isMute);

    public static event EventMute OnMuteCallback;

    private static bool sMute;
    private static int sLastId;
    // id -> Time.time at which the effect ends (float.MaxValue: looping).
    private static readonly Dictionary<int, float> sPlaying = new Dictionary<int, float>();

    static WJSound2D()
    {
        Host.Resetting += () =>
        {
            sMute = false;
            sLastId = 0;
            BackgroundMusic = null;
            sPlaying.Clear();
        };
    }

    public static bool Mute
    {
        get
        {
            return sMute;
        }
        set
        {
            sMute = value;
            if (OnMuteCallback != null)
            {
                OnMuteCallback(value);
            }
        }
    }

    /// <summary>Stand-in only: the clip name of the background music last asked for (null: none).</summary>
    public static string BackgroundMusic { get; private set; }

    public static void PlayBackgroundMusic(string clipName, float volume)
    {
        // No audio device: it keeps what was asked for.
        BackgroundMusic = clipName;
    }

    public static int PlayEffect(AudioClip clip, bool loop = false, float volume = 1f, float delay = 0f)
    {
        int id = ++sLastId;
        if (clip != null && !sMute)
        {
            float end = loop ? float.MaxValue : Time.time + delay + clip.length;
            if (end > Time.time)
            {
                sPlaying[id] = end;
            }
        }
        return id;
    }

    public static void PlayEffectOneShot(AudioClip clip, float volume)
    {
        PlayEffect(clip, false, volume);
    }

    public static void StopEffect(int id)
    {
        sPlaying.Remove(id);
    }

    public static void StopAllEffect()
    {
        sPlaying.Clear();
    }

    /// <summary>Stand-in only: whether the effect with this id is playing now.</summary>
    public static bool IsEffectPlaying(int id)
    {
        float end;
        return sPlaying.TryGetValue(id, out end) && Time.time < end;
    }
}
