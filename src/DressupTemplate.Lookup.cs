/*
 * Looks up a DressupTemplate by joining the given keys with colons and reading that string from
 * the static msData dictionary, returning null when absent; Dic is called first on each lookup.
 */
using TORVILOR;
using UnityEngine;
using System.Collections.Generic;

public partial class DressupTemplate
{
	public static DressupTemplate Tem(params object[] keys)
	{
		Dic ();
		System.Text.StringBuilder sb = new System.Text.StringBuilder (keys [0].ToString ());
		if (1 < keys.Length)
        {
			for (int i = 1; i < keys.Length; i++)
			{
				sb.Append (":").Append (keys [i].ToString());
			}
		}
        if (msData.TryGetValue (sb.ToString (), out DressupTemplate t))
        {
			return t;
		}
		return null;
	}

	protected static Dictionary<string, DressupTemplate> msData = new Dictionary<string, DressupTemplate> ();

	protected static bool msIsInit = false;
}
