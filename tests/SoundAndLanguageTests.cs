/*
 * Covers key-based sound effects, each page's background music, looping FXPlayer cleanup and the
 * language setting, each case starting from World.Fresh(). The language test changes the shared
 * settings asset and the static caches of two template tables, and a finally block restores both
 * so later tests see the original language.
 */
using System.Collections.Generic;
using System.Reflection;
using TORVILOR;
using UnityEngine;
using Xunit;

public class SoundAndLanguageTests
{
    // A key plays its template's clip through WJSound2D until stopped; muted or unknown, nothing plays.
    [Theory]
    [InlineData("000:001", false, true)]
    [InlineData("000:001", true, false)]
    [InlineData("no:such", false, false)]
    public void SoundByKeyPlaysTheTemplatesEffectUntilStopped(string key, bool mute, bool plays)
    {
        World.Fresh();
        WJSound2D.Mute = mute;
        Common.PlaySoundEffect(key);
        // The playing state is checked only after one Host.Step, once the world has advanced a
        // frame.
        Host.Step();
        Assert.Equal(plays, Common.IsPlaySoundEffect(key));
        // Only the unknown key "no:such" must log a warning naming it. Known keys log none,
        // whether muted or not.
        Assert.Equal(key == "no:such", Host.Log.Exists(l => l.StartsWith("[Warning]") && l.Contains(key)));
        Common.StopSoundEffect(key);
        // This holds in all three cases, including keys that never started playing.
        Assert.False(Common.IsPlaySoundEffect(key));
    }

    [Theory]
    [InlineData(PageNumber.P006, "p000_bgm")]
    [InlineData(PageNumber.Main, "p000_bgm02")]
    [InlineData(PageNumber.P005, "p000_bgm02")]
    [InlineData(PageNumber.P001, "p000_bgm04")]
    [InlineData(PageNumber.P002, "p000_bgm05")]
    [InlineData(PageNumber.P003, "p000_bgm03")]
    [InlineData(PageNumber.P004, "p000_bgm03")]
    [InlineData(PageNumber.Photo, null)]
    public void EachPagePlaysItsBackgroundMusic(PageNumber page, string music)
    {
        World.Fresh();
        Page p = World.Add<Page>("PBase");
        p.Number = page;
        p.Music();
        // The Photo row expects null, so that page leaves the background music unset.
        Assert.Equal(music, WJSound2D.BackgroundMusic);
    }

    // A looping FXPlayer keeps its effect's id, so destroying it stops the loop.
    [Fact]
    public void DestroyingALoopingFXPlayerStopsItsEffect()
    {
        World.Fresh();
        // The test takes the next id after a throwaway PlayEffect call, so it relies on the
        // FXPlayer's effect receiving exactly that id.
        int id = WJSound2D.PlayEffect(null) + 1;
        FXPlayer fx = World.Add<FXPlayer>("FX");
        fx.clip = Resources.Load<AudioClip>("Audio/loop");
        fx.loopType = FxSoundLoopType.Loop;
        Host.Step();
        Assert.True(WJSound2D.IsEffectPlaying(id));
        Object.Destroy(fx.gameObject);
        Host.Step();
        Assert.False(WJSound2D.IsEffectPlaying(id));
    }

    /// <summary>
    /// Clears the table's private static init flag and cached data through reflection, so the next
    /// lookup loads again. If either field is renamed, GetField returns null and the call throws.
    /// </summary>
    private static void ResetTable(System.Type table)
    {
        const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Static;
        table.GetField("msIsInit", flags).SetValue(null, false);
        ((System.Collections.IDictionary)table.GetField("msData", flags).GetValue(null)).Clear();
    }

    // The language setting picks the texts (labels, notifications) and the audio folder.
    [Theory]
    [InlineData(SystemLanguage.Chinese, "金币", "亲爱的", "Audio/Chinese/")]
    [InlineData(SystemLanguage.English, "coins", "Sweetie", "Audio/English/")]
    public void LanguagePicksTheTextsAndTheAudioFolder(SystemLanguage language, string coin, string message, string folder)
    {
        World.Fresh();
        SettingAsset settings = SettingReader.ScriptableObject;
        SystemLanguage before = settings.Language;
        try
        {
            settings.Language = language;
            // Both tables are reset after the language changes, so no texts cached in another
            // language are reused.
            ResetTable(typeof(StringsTemplate));
            ResetTable(typeof(MessageTemplate));
            LabelAdapter label = World.Add<UILabel>("Label").gameObject.AddComponent<LabelAdapter>();
            label.Reset("coin_001");
            Assert.Equal(coin, label.GetComponent<UILabel>().text);
            Assert.StartsWith(message, MessageTemplate.Tem("notifi", "nextday").text);
            // GetAudio must return the very clip instance that Resources.Load gives for p000_bgm
            // in this language's folder.
            Assert.Same(Resources.Load<AudioClip>(folder + "p000_bgm"), GameUtils.GetAudio("000:001"));
        }
        finally
        {
            settings.Language = before;
            ResetTable(typeof(StringsTemplate));
            ResetTable(typeof(MessageTemplate));
        }
    }
}
