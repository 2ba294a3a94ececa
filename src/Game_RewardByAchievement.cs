using System;

/// <summary>
/// One entry of GameProgressData.allRewardAchData (saved as JSON): the reward state of a dress key.
/// </summary>
[Serializable]
public class Game_RewardByAchievement
{
    public string dressKey;
    public bool state;
}
