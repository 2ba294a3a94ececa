/*
 * Holds a fixed table of twelve bubble records, each a key with a Type and an Icon name, built in
 * code the first time any static accessor runs. It uses the same pattern as the achievement table:
 * Dic fills the shared dictionary once, Tem finds one exact colon-joined key, and Lis collects the
 * records whose keys begin with the given colon-separated segments.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public class BubbleShowTemplate
{
	/// <summary>
	/// Lis("Hat_04") builds "Hat_04:" and returns just that record. Lis("Hat") returns nothing,
	/// because segments must match whole. With no arguments every record comes back.
	/// </summary>
	public static List<BubbleShowTemplate> Lis(params object[] keys)
	{
		Dic();
		string text = string.Empty;
		foreach (object obj in keys)
		{
			text = text + obj.ToString() + ":";
		}
		List<BubbleShowTemplate> list = new List<BubbleShowTemplate>();
		foreach (KeyValuePair<string, BubbleShowTemplate> keyValuePair in msData)
		{
			if ((keyValuePair.Key.ToString() + ":").StartsWith(text))
			{
				list.Add(keyValuePair.Value);
			}
		}
		return list;
	}

	/// <summary>
	/// The first call sets msIsInit and adds all entries. Later calls return the same live
	/// dictionary untouched.
	/// </summary>
	public static Dictionary<string, BubbleShowTemplate> Dic()
	{
		if (!msIsInit)
		{
			msIsInit = true;
			BubbleShowTemplate bubbleShowTemplate = new BubbleShowTemplate();
			// The six "DressUp" records all share Icon "Icon_Type_04". The six "MakeUp" records
			// below each have their own icon.
			bubbleShowTemplate.key = "Clothes_05";
			bubbleShowTemplate.Type = "DressUp";
			bubbleShowTemplate.Icon = "Icon_Type_04";
			msData.Add(bubbleShowTemplate.key, bubbleShowTemplate);
			bubbleShowTemplate = new BubbleShowTemplate();
			bubbleShowTemplate.key = "Shoes_07";
			bubbleShowTemplate.Type = "DressUp";
			bubbleShowTemplate.Icon = "Icon_Type_04";
			msData.Add(bubbleShowTemplate.key, bubbleShowTemplate);
			bubbleShowTemplate = new BubbleShowTemplate();
			bubbleShowTemplate.key = "Collar_03";
			bubbleShowTemplate.Type = "DressUp";
			bubbleShowTemplate.Icon = "Icon_Type_04";
			msData.Add(bubbleShowTemplate.key, bubbleShowTemplate);
			bubbleShowTemplate = new BubbleShowTemplate();
			bubbleShowTemplate.key = "Glass_04";
			bubbleShowTemplate.Type = "DressUp";
			bubbleShowTemplate.Icon = "Icon_Type_04";
			msData.Add(bubbleShowTemplate.key, bubbleShowTemplate);
			bubbleShowTemplate = new BubbleShowTemplate();
			bubbleShowTemplate.key = "Hat_04";
			bubbleShowTemplate.Type = "DressUp";
			bubbleShowTemplate.Icon = "Icon_Type_04";
			msData.Add(bubbleShowTemplate.key, bubbleShowTemplate);
			bubbleShowTemplate = new BubbleShowTemplate();
			bubbleShowTemplate.key = "Dress_05";
			bubbleShowTemplate.Type = "DressUp";
			bubbleShowTemplate.Icon = "Icon_Type_04";
			msData.Add(bubbleShowTemplate.key, bubbleShowTemplate);
			bubbleShowTemplate = new BubbleShowTemplate();
			bubbleShowTemplate.key = "Eyelash_05";
			bubbleShowTemplate.Type = "MakeUp";
			bubbleShowTemplate.Icon = "main_game02";
			msData.Add(bubbleShowTemplate.key, bubbleShowTemplate);
			bubbleShowTemplate = new BubbleShowTemplate();
			bubbleShowTemplate.key = "EyeColors_02";
			bubbleShowTemplate.Type = "MakeUp";
			bubbleShowTemplate.Icon = "main_game05";
			msData.Add(bubbleShowTemplate.key, bubbleShowTemplate);
			bubbleShowTemplate = new BubbleShowTemplate();
			bubbleShowTemplate.key = "EyeShadow_10";
			bubbleShowTemplate.Type = "MakeUp";
			bubbleShowTemplate.Icon = "main_game01";
			msData.Add(bubbleShowTemplate.key, bubbleShowTemplate);
			bubbleShowTemplate = new BubbleShowTemplate();
			bubbleShowTemplate.key = "Blusher_09";
			bubbleShowTemplate.Type = "MakeUp";
			bubbleShowTemplate.Icon = "main_game09";
			msData.Add(bubbleShowTemplate.key, bubbleShowTemplate);
			bubbleShowTemplate = new BubbleShowTemplate();
			bubbleShowTemplate.key = "FacePaint_06";
			bubbleShowTemplate.Type = "MakeUp";
			bubbleShowTemplate.Icon = "main_game06";
			msData.Add(bubbleShowTemplate.key, bubbleShowTemplate);
			bubbleShowTemplate = new BubbleShowTemplate();
			bubbleShowTemplate.key = "MakeSuit_03";
			bubbleShowTemplate.Type = "MakeUp";
			bubbleShowTemplate.Icon = "main_game03";
			msData.Add(bubbleShowTemplate.key, bubbleShowTemplate);
		}
		return msData;
	}

	/// <summary>
	/// Colon-joins the arguments and returns the matching record, or null. An empty argument list
	/// throws at keys[0].
	/// </summary>
	public static BubbleShowTemplate Tem(params object[] keys)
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
		BubbleShowTemplate result;
		if (msData.TryGetValue(stringBuilder.ToString(), out result))
		{
			return result;
		}
		return null;
	}

	/// <summary>
	/// Shared by all callers and empty until Dic first runs.
	/// </summary>
	protected static Dictionary<string, BubbleShowTemplate> msData = new Dictionary<string, BubbleShowTemplate>();

	protected static bool msIsInit = false;

	public string key;

	public string Type;

	public string Icon;
}
