/*
 * Holds a fixed table of ten achievement records, built in code and keyed by strings. Dic fills
 * the shared static dictionary on its first call, and Lis and Tem both call it first, so callers
 * never set it up themselves. Tem joins its arguments with colons and looks up that exact key. Lis
 * treats its arguments as leading colon-separated segments and collects every record whose key
 * begins with them. Each record is a plain object of public fields holding a count, prefab, icon
 * and text names, and a reward.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public class AchievementTemplate
{
	/// <summary>
	/// Each argument is turned into a string and followed by a colon. Lis("Achi_01") builds
	/// "Achi_01:" and matches only key "Achi_01". Lis("Achi_0") builds "Achi_0:" and matches
	/// nothing, because "Achi_01:" does not start with it. With no arguments the prefix is empty,
	/// so all ten records come back.
	/// </summary>
	public static List<AchievementTemplate> Lis(params object[] keys)
	{
		Dic();
		string text = string.Empty;
		foreach (object obj in keys)
		{
			text = text + obj.ToString() + ":";
		}
		List<AchievementTemplate> list = new List<AchievementTemplate>();
		foreach (KeyValuePair<string, AchievementTemplate> keyValuePair in msData)
		{
			// The colon added to each stored key lets a prefix made from a whole key match that
			// key itself, and not only longer keys.
			if ((keyValuePair.Key.ToString() + ":").StartsWith(text))
			{
				list.Add(keyValuePair.Value);
			}
		}
		return list;
	}

	/// <summary>
	/// Returns the same live dictionary on every call, so changes made through it are seen by Lis
	/// and Tem.
	/// </summary>
	public static Dictionary<string, AchievementTemplate> Dic()
	{
		if (!msIsInit)
		{
			// The flag is raised before the first Add, so later calls skip the filling. Keys below
			// must stay distinct, because Dictionary.Add throws on a duplicate.
			msIsInit = true;
			AchievementTemplate achievementTemplate = new AchievementTemplate();
			achievementTemplate.key = "Achi_01";
			achievementTemplate.AchieveItemName = "Achievement_07";
			// AchieveItemCount ranges from 1 (Achi_04) to 7000 (Achi_02). Every record here gives
			// 1000 under the "coin" reward key.
			achievementTemplate.AchieveItemCount = 5;
			achievementTemplate.AchieveItemNotObtainPrefab = "AchieveShadow_01";
			achievementTemplate.AchieveItemObtainPrefab = "Achieve_01";
			achievementTemplate.AchieveItemIcon = "icon_achidescri01";
			achievementTemplate.AchieveItemText = "achi_016";
			achievementTemplate.AchieveItemRewardKey = "coin";
			achievementTemplate.AchieveItemRewardCount = 1000;
			msData.Add(achievementTemplate.key, achievementTemplate);
			achievementTemplate = new AchievementTemplate();
			achievementTemplate.key = "Achi_02";
			achievementTemplate.AchieveItemName = "Achievement_09";
			achievementTemplate.AchieveItemCount = 7000;
			// Prefab suffixes do not always follow the key number: Achi_02 uses _08, Achi_08 uses
			// _09 and Achi_09 uses _02.
			achievementTemplate.AchieveItemNotObtainPrefab = "AchieveShadow_08";
			achievementTemplate.AchieveItemObtainPrefab = "Achieve_08";
			achievementTemplate.AchieveItemIcon = "icon_achidescri02";
			achievementTemplate.AchieveItemText = "achi_018";
			achievementTemplate.AchieveItemRewardKey = "coin";
			achievementTemplate.AchieveItemRewardCount = 1000;
			msData.Add(achievementTemplate.key, achievementTemplate);
			achievementTemplate = new AchievementTemplate();
			achievementTemplate.key = "Achi_03";
			achievementTemplate.AchieveItemName = "Achievement_04";
			achievementTemplate.AchieveItemCount = 8;
			achievementTemplate.AchieveItemNotObtainPrefab = "AchieveShadow_03";
			achievementTemplate.AchieveItemObtainPrefab = "Achieve_03";
			achievementTemplate.AchieveItemIcon = "icon_achidescri03";
			achievementTemplate.AchieveItemText = "achi_013";
			achievementTemplate.AchieveItemRewardKey = "coin";
			achievementTemplate.AchieveItemRewardCount = 1000;
			msData.Add(achievementTemplate.key, achievementTemplate);
			achievementTemplate = new AchievementTemplate();
			achievementTemplate.key = "Achi_04";
			achievementTemplate.AchieveItemName = "Achievement_01";
			achievementTemplate.AchieveItemCount = 1;
			achievementTemplate.AchieveItemNotObtainPrefab = "AchieveShadow_04";
			achievementTemplate.AchieveItemObtainPrefab = "Achieve_04";
			achievementTemplate.AchieveItemIcon = "icon_achidescri04";
			achievementTemplate.AchieveItemText = "achi_010";
			achievementTemplate.AchieveItemRewardKey = "coin";
			achievementTemplate.AchieveItemRewardCount = 1000;
			msData.Add(achievementTemplate.key, achievementTemplate);
			achievementTemplate = new AchievementTemplate();
			achievementTemplate.key = "Achi_05";
			achievementTemplate.AchieveItemName = "Achievement_03";
			achievementTemplate.AchieveItemCount = 4;
			achievementTemplate.AchieveItemNotObtainPrefab = "AchieveShadow_05";
			achievementTemplate.AchieveItemObtainPrefab = "Achieve_05";
			achievementTemplate.AchieveItemIcon = "icon_achidescri05";
			achievementTemplate.AchieveItemText = "achi_012";
			achievementTemplate.AchieveItemRewardKey = "coin";
			achievementTemplate.AchieveItemRewardCount = 1000;
			msData.Add(achievementTemplate.key, achievementTemplate);
			achievementTemplate = new AchievementTemplate();
			achievementTemplate.key = "Achi_06";
			achievementTemplate.AchieveItemName = "Achievement_05";
			achievementTemplate.AchieveItemCount = 4;
			achievementTemplate.AchieveItemNotObtainPrefab = "AchieveShadow_06";
			achievementTemplate.AchieveItemObtainPrefab = "Achieve_06";
			achievementTemplate.AchieveItemIcon = "icon_achidescri06";
			achievementTemplate.AchieveItemText = "achi_014";
			achievementTemplate.AchieveItemRewardKey = "coin";
			achievementTemplate.AchieveItemRewardCount = 1000;
			msData.Add(achievementTemplate.key, achievementTemplate);
			achievementTemplate = new AchievementTemplate();
			achievementTemplate.key = "Achi_07";
			achievementTemplate.AchieveItemName = "Achievement_06";
			achievementTemplate.AchieveItemCount = 10;
			achievementTemplate.AchieveItemNotObtainPrefab = "AchieveShadow_07";
			achievementTemplate.AchieveItemObtainPrefab = "Achieve_07";
			achievementTemplate.AchieveItemIcon = "icon_achidescri07";
			achievementTemplate.AchieveItemText = "achi_015";
			achievementTemplate.AchieveItemRewardKey = "coin";
			achievementTemplate.AchieveItemRewardCount = 1000;
			msData.Add(achievementTemplate.key, achievementTemplate);
			achievementTemplate = new AchievementTemplate();
			achievementTemplate.key = "Achi_08";
			achievementTemplate.AchieveItemName = "Achievement_02";
			achievementTemplate.AchieveItemCount = 4;
			achievementTemplate.AchieveItemNotObtainPrefab = "AchieveShadow_09";
			achievementTemplate.AchieveItemObtainPrefab = "Achieve_09";
			achievementTemplate.AchieveItemIcon = "icon_achidescri08";
			achievementTemplate.AchieveItemText = "achi_011";
			achievementTemplate.AchieveItemRewardKey = "coin";
			achievementTemplate.AchieveItemRewardCount = 1000;
			msData.Add(achievementTemplate.key, achievementTemplate);
			achievementTemplate = new AchievementTemplate();
			achievementTemplate.key = "Achi_09";
			achievementTemplate.AchieveItemName = "Achievement_08";
			achievementTemplate.AchieveItemCount = 10;
			achievementTemplate.AchieveItemNotObtainPrefab = "AchieveShadow_02";
			achievementTemplate.AchieveItemObtainPrefab = "Achieve_02";
			achievementTemplate.AchieveItemIcon = "icon_achidescri09";
			achievementTemplate.AchieveItemText = "achi_017";
			achievementTemplate.AchieveItemRewardKey = "coin";
			achievementTemplate.AchieveItemRewardCount = 1000;
			msData.Add(achievementTemplate.key, achievementTemplate);
			achievementTemplate = new AchievementTemplate();
			achievementTemplate.key = "Achi_10";
			achievementTemplate.AchieveItemName = "Achievement_10";
			achievementTemplate.AchieveItemCount = 9;
			achievementTemplate.AchieveItemNotObtainPrefab = "AchieveShadow_10";
			achievementTemplate.AchieveItemObtainPrefab = "Achieve_10";
			achievementTemplate.AchieveItemIcon = "icon_achidescri10";
			achievementTemplate.AchieveItemText = "achitip_001";
			achievementTemplate.AchieveItemRewardKey = "coin";
			achievementTemplate.AchieveItemRewardCount = 1000;
			msData.Add(achievementTemplate.key, achievementTemplate);
		}
		return msData;
	}

	/// <summary>
	/// Looks up one record by exact key, with null when it is absent. Tem("Achi_03") finds
	/// "Achi_03", while Tem("Achi", "03") looks for "Achi:03", which no entry has, so it returns
	/// null. With no arguments, keys[0] throws IndexOutOfRangeException.
	/// </summary>
	public static AchievementTemplate Tem(params object[] keys)
	{
		Dic();
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(keys[0].ToString());
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				stringBuilder.Append(":").Append(keys[i].ToString());
			}
		}
		AchievementTemplate result;
		if (msData.TryGetValue(stringBuilder.ToString(), out result))
		{
			return result;
		}
		return null;
	}

	/// <summary>
	/// Shared by all callers and empty until Dic first runs.
	/// </summary>
	protected static Dictionary<string, AchievementTemplate> msData = new Dictionary<string, AchievementTemplate>();

	protected static bool msIsInit = false;

	public string key;

	public string AchieveItemName;

	public int AchieveItemCount;

	public string AchieveItemNotObtainPrefab;

	public string AchieveItemObtainPrefab;

	public string AchieveItemIcon;

	public string AchieveItemText;

	public string AchieveItemRewardKey;

	public int AchieveItemRewardCount;
}
