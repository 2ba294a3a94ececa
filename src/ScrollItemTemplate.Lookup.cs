/*
 * Tem makes sure the table is filled by calling Dic(), then joins its keys with colons and looks
 * that string up in the static msData. It returns null when nothing matches.
 */
using System.Collections.Generic;
using System.Text;

public partial class ScrollItemTemplate
{
    protected static Dictionary<string, ScrollItemTemplate> msData = new Dictionary<string, ScrollItemTemplate>();
    protected static bool msIsInit = false;

    public static ScrollItemTemplate Tem(params object[] keys)
    {
        Dic();
        // keys[0] is read unconditionally, so an empty call throws IndexOutOfRangeException.
        // Tem(3) looks up "3", and Tem(3, 2) looks up "3:2".
        StringBuilder sb = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                sb.Append(":").Append(keys[i].ToString());
            }
        }
        ScrollItemTemplate t;
        if (msData.TryGetValue(sb.ToString(), out t))
        {
            return t;
        }
        else
        {
            return null;
        }
    }
}
