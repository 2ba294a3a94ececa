/*
 * Holds a snapshot of one achievement's progress and offers two static helpers that add to or set
 * its stored count. Either helper unlocks the achievement the first time the count reaches the
 * template threshold. On unlocking it sends an analytics event, marks the achievement obtainable
 * and adds one to Achievement_10 through the same path. Progress is reported afterwards.
 */
using UnityEngine;

public class Achievement
{
	public string achieveKey;

	public string achieveName;

	public int obtainedCount;

	public int obtainAchieveCount;

	public Achievement()
	{
	}
	public Achievement (string _achieveKey, string _achieveName, int _obtainAchieveCount)
	{
		achieveKey = _achieveKey;
		achieveName = _achieveName ;
		obtainedCount = GameProgressData.Instance.GetAchievementItemCount (_achieveName);
		obtainAchieveCount = _obtainAchieveCount;
	}

	public static void AddAchievementItemCount(string _achieveKey, string _achieveName)
	{
		GameProgressData.Instance.AddAchievementItemCount (_achieveName);
		// The IsAchievementCanGet check limits unlocking to once. With a threshold of 3, the third
		// increment unlocks the achievement and adds one to Achievement_10, while a fourth skips
		// this block.
		if (GameProgressData.Instance.GetAchievementItemCount (_achieveName) 
			>= AchievementTemplate.Tem(_achieveKey).AchieveItemCount && !GameProgressData.Instance.IsAchievementCanGet(_achieveName))
		{
			WJUtils.UmengEvent ("gameAchi",new string[1] {_achieveKey});
			Debug.Log (" <color=red>   获得成就  </color>" + _achieveName);
			GameProgressData.Instance.AchievementCanGet (_achieveName);
			AddAchievementItemCount ("Achi_10", "Achievement_10");
		}
		GameProgressData.Instance.GameCenterReportProgress ();
	}

	public static void SetAchievementItemCount(string _achieveKey, string _achieveName, int count)
	{
		GameProgressData.Instance.SetAchievementItemCount (_achieveName, count);
		// The threshold is checked against the stored count read back after the write, so setting
		// a count above the threshold unlocks the achievement at once.
		if (GameProgressData.Instance.GetAchievementItemCount (_achieveName) 
			>= AchievementTemplate.Tem(_achieveKey).AchieveItemCount && !GameProgressData.Instance.IsAchievementCanGet(_achieveName))
		{
			WJUtils.UmengEvent ("gameAchi",new string[1] {_achieveKey});
			Debug.Log (" <color=red>   获得成就  </color>" + _achieveName);

			GameProgressData.Instance.AchievementCanGet (_achieveName);
			AddAchievementItemCount ("Achi_10", "Achievement_10");
		}
		GameProgressData.Instance.GameCenterReportProgress ();
	}

}
