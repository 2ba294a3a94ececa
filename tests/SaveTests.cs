/*
 * Checks that progress written through GameProgressData survives a restart. One run writes hearts,
 * a dress and its colour, a coin purchase, coins, a sign-in and an achievement, then saves
 * PlayerPrefs. NextRun resets the host and drops the cached cloth data, so InitGameData rebuilds
 * everything from the saved file.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Saved progress read back in the next run (prefs dropped from memory, the file kept).</summary>
public class SaveTests
{
    static GameProgressData Data => Singleton<GameProgressData>.Instance;

    /// <summary>What a new run of the game starts from: prefs read again from the file, no cloth data in memory.</summary>
    static void NextRun()
    {
        Host.Reset();
        Data.clothdata = null;
    }

    [Fact]
    public void ProgressWrittenInOneRunReadsBackInTheNext()
    {
        RewardsAndStoreTests.Fresh();
        // The same unpadded year_month_day form that the sign-in code stores.
        string today = DateTime.Today.Year + "_" + DateTime.Today.Month + "_" + DateTime.Today.Day;

        Data.SaveRewardHeart(3);
        Assert.True(Data.ChangeCollectHeart(4));
        Data.SetDress("1002", 3, "Top", "Top_07");
        Data.SetColorItemIndex("1002", 3, "Top", "Top_07", 2);
        Data.PurchasedByCoin("Hat_18");
        Data.ChangeCoins(250);
        Data.SetSignInTime(today);
        Data.AddSignedInTimes();
        Achievement.SetAchievementItemCount("Achi_04", "Achievement_01", 1);
        P005Scene.AchievementObtained("Achievement_01");
        // This save is required, because NextRun keeps only what has reached the file.
        PlayerPrefs.Save();

        NextRun();
        Data.InitGameData();

        Assert.Equal(3, Data.GetRewardHeart());
        Assert.Equal(4, Data.GetCollectHeart());
        Assert.Equal("Top_07", Data.QueryDress("1002", 3, "Top"));
        Assert.Equal(2, Data.QueryColorItemIndex("1002", 3, "Top", "Top_07"));
        Assert.True(Data.IsPurchaseByCoin("Hat_18"));
        // An item that was never bought reads false, so the purchase read-back holds for each key
        // separately.
        Assert.False(Data.IsPurchaseByCoin("Collar_18"));
        Assert.Equal(250, Data.GetCoins());
        Assert.Equal(today, Data.GetSignInTime());
        Assert.Equal(1, Data.GetSignedInTimes());
        Assert.True(SignInManager.IsSigned());
        Assert.Equal(1, Data.GetAchievementItemCount("Achievement_01"));
        Assert.True(Data.IsAchievementCanGet("Achievement_01"));
        Assert.True(Data.IsAchievementObtained("Achievement_01"));
        // The unlock of Achievement_01 also counted once toward Achievement_10, and that tally
        // persists too.
        Assert.Equal(1, Data.GetAchievementItemCount("Achievement_10"));
    }
}
