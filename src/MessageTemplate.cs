/*
 * Provides notification texts keyed by name, loaded once in a language chosen from the game
 * settings. Dic fills the static msData on first use, choosing the Chinese set when the setting's
 * language name lowercases to "chinese" and the English set otherwise. Tem does an exact
 * colon-joined lookup and Lis a segment-prefix scan, both calling Dic first.
 */
using System.Collections.Generic;
using TORVILOR;
public class MessageTemplate
{
    public string key;
    public string text;
    public static List<MessageTemplate> Lis(params object[] keys)
    {
        Dic ();
        string tmp = string.Empty;
        foreach (var t in keys)
        {
            tmp += t.ToString () + ":";
        }
        List<MessageTemplate> ret = new List<MessageTemplate> ();
        foreach (var t in msData)
        {
            if ((t.Key.ToString() + ":").StartsWith(tmp))
            {
                ret.Add (t.Value);
            }
        }
        return ret;
    }
    public static Dictionary<string, MessageTemplate> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;
            MessageTemplate tmp;
            // The language is read only during this first fill; a language change afterwards does
            // not reload the texts, because msIsInit stays true.
            switch (TORVILOR.IScriptableObjectReader<TORVILOR.SettingReader, TORVILOR.SettingAsset>.ScriptableObject.Language.ToString().ToLower())
            {
            case "chinese":
                tmp = new MessageTemplate();
                tmp.key = "notifi:nextday";
                // Each text holds three messages separated by "|||"; this class stores the whole
                // string and does no splitting.
                tmp.text= "亲爱的~狗狗都很想您，快回到沙龙吧！🐲😝|||嗷狗狗真脏，得给他们做做美容啦！⚽😋|||😘今天想尝试尝试华丽的裙子呢！🎀👕👚";
                msData.Add(tmp.key, tmp);
                tmp = new MessageTemplate();
                tmp.key = "notifi:thirdday";
                tmp.text= "狗狗感到很寂寞👿，亲爱的不要疏忽他们了哟💝~|||昨天来了一个粉色的狗狗🐩，好想和她拍照呀💛！|||陈列室的奖杯没有增多，看着空空荡荡的呢~💔";
                msData.Add(tmp.key, tmp);
                tmp = new MessageTemplate();
                tmp.key = "notifi:fourthday";
                tmp.text= "💝👀沙龙店已经人满为患、完全失控啦！|||⭐🌟又有了闪耀耀的新品！狗狗们等不及想要尝试呢！😍|||🍬狗狗们很希望换上最新的妆容呢！还等什么呢？🍭";
                msData.Add(tmp.key, tmp);
                break;
            default:
                tmp = new MessageTemplate();
                // Keys contain a colon, so Tem("notifi", "nextday") joins to "notifi:nextday" and
                // finds this row, and Lis("notifi") returns all three rows.
                tmp.key = "notifi:nextday";
                tmp.text= "Sweetie, the puppies miss you!🐲😝|||Oops, the puppy is so dirty!⚽😋|||😘Is this dress gorgeous?🎀👕👚";
                msData.Add(tmp.key, tmp);
                tmp = new MessageTemplate();
                tmp.key = "notifi:thirdday";
                tmp.text= "The puppies feel lonely👿, please come back💝~|||A pink puppy🐩 wanna take a picture with you💛!|||How many trophies have you won?💔";
                msData.Add(tmp.key, tmp);
                tmp = new MessageTemplate();
                tmp.key = "notifi:fourthday";
                tmp.text= "💝👀Ah, the salon is so crowded!|||⭐🌟We got something new, the puppies can't wait to have a try!😍|||🍬The puppies want a new look. Go help them!🍭";
                msData.Add(tmp.key, tmp);
                break;
            }
        }
        return msData;
    }
    /// <summary>
    /// Returns the row for the colon-joined keys or null on a miss; it needs at least one key,
    /// since keys[0] is read unconditionally.
    /// </summary>
    public static MessageTemplate Tem(params object[] keys)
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
        if (msData.TryGetValue (sb.ToString (), out MessageTemplate t))
        {
            return t;
        }
        return null;
    }

    protected static Dictionary<string, MessageTemplate> msData = new Dictionary<string, MessageTemplate> ();

    protected static bool msIsInit = false;
}
