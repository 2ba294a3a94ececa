/*
 * Two lazily filled lookup tables built in memory. StoreTemplate maps each store entry key to an
 * icon name and a purchase identifier, and StringsTemplate maps UI text keys to display strings in
 * one of two languages. Each class has its own static dictionary and init flag, and its Dic()
 * fills that table on the first call. Lis() and Tem() call Dic() before anything else, so callers
 * can use the three in any order. Tem() finds one entry by joining its arguments with colons, and
 * Lis() returns every entry whose key starts with the colon-joined arguments. StringsTemplate
 * reads the language setting only while it fills its table, so the language chosen then stays in
 * effect, because nothing here clears the flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORVILOR;

// ==================== 数据结构 ====================
public class StoreTemplate
{

    // cid
    public string key;
    /// <summary>
    /// Name of the icon asset for this store entry, set only in Dic(). Every shown entry uses a
    /// name that starts with goods_, but the rest of the name does not follow the key, so it must
    /// be looked up rather than built.
    /// </summary>
    public string Icon;
    /// <summary>
    /// Purchase identifier for this entry. The six entries each have a different value, but the
    /// table is indexed only by key, so finding an entry from an identifier means scanning
    /// Dic().Values.
    /// </summary>
    public string IapId;

	#region 数据表

	// 数据容器
	protected static Dictionary<string, StoreTemplate> msData = new Dictionary<string, StoreTemplate>();

    // 数据初始化状态
    protected static bool msIsInit = false;

    #endregion
    #region 对数据表的访问接口

    /// <summary>
    /// Returns every entry whose key equals the colon-joined arguments, or starts with them
    /// followed by a colon. For example, Lis("Spa") builds the prefix "Spa:". Entry "Spa" is tested
    /// as "Spa:" and matches, but a key like "SpaX" would be tested as "SpaX:" and would not. With
    /// no arguments the prefix is empty and all six entries come back.
    /// </summary>
    static public List<StoreTemplate> Lis(params object[] keys) {
        // Fills the table before scanning it. Without this call, a first call to Lis would search
        // an empty dictionary and return an empty list.
        Dic();

        // Each argument is followed by a colon, so the arguments ("a", 2) give "a:2:". A null
        // argument adds only ":", because string concatenation treats null as empty.
        string key = "";
        foreach (var tem in keys) {
            key += tem + ":";
        }

        // A new list is built on each call, so callers can change the result without touching the
        // shared table. Later changes made through Dic() do not show up in a list that was already
        // returned.
        List<StoreTemplate> list = new List<StoreTemplate>();
        foreach (var item in msData) {
            // Adding a colon to the stored key before the prefix test makes matches stop at
            // segment boundaries. A key "a:2" is tested as "a:2:", so it matches the prefixes "a:"
            // and "a:2:" but not "a:20:".
            if ((item.Key + ":").StartsWith(key)) {
                list.Add(item.Value);
            }
        }
        // Entries come in the dictionary's enumeration order. An empty list, not null, means
        // nothing matched.
        return list;
    }

    /// <summary>
    /// Adds the six store entries on the first call and returns the same shared dictionary on every
    /// call. The dictionary itself is returned, not a copy, so anything a caller adds or removes
    /// changes what Lis and Tem see afterwards.
    /// </summary>
    static public Dictionary<string, StoreTemplate> Dic() {
        // 未初始化
        if (!msIsInit) {
            // The flag is set before any entry is added. If an Add throws partway, later calls
            // skip the filling and work with whatever entries were added by then.
            msIsInit = true;

            // One local variable is reused for all entries. Each block assigns a new instance
            // before setting fields, so every stored value is a separate object.
            StoreTemplate temp;
            temp = new StoreTemplate();
            // The dictionary key is read from this field, so the stored key and the entry's own
            // key field are always equal.
            temp.key = "GetAll";
            temp.Icon = "goods_BuyFullVersion";
            temp.IapId = "lb20180628psfullversion";
            // Dictionary.Add throws ArgumentException on a duplicate key, so every key added here
            // must be different. The six keys are GetAll, Costumes, Cosmetic, Spa, Nail and NoAds.
            msData.Add(temp.key, temp);

            // A fresh instance is required before changing fields. Setting fields on the previous
            // object would overwrite the GetAll entry already stored, and the Add below would then
            // store that same object a second time.
            temp = new StoreTemplate();
            temp.key = "Costumes";
            // Icon names do not follow the keys. Costumes uses goods_Allcostumes, while Cosmetic
            // uses goods_AllActions, so an icon name cannot be built from its key.
            temp.Icon = "goods_Allcostumes";
            temp.IapId = "lb20180628pscostume";
            msData.Add(temp.key, temp);

            temp = new StoreTemplate();
            temp.key = "Cosmetic";
            temp.Icon = "goods_AllActions";
            temp.IapId = "lb20180628pscosmetic";
            msData.Add(temp.key, temp);

            temp = new StoreTemplate();
            temp.key = "Spa";
            temp.Icon = "goods_SPA";
            temp.IapId = "lb20180628psspa";
            msData.Add(temp.key, temp);

            temp = new StoreTemplate();
            temp.key = "Nail";
            temp.Icon = "goods_Nail";
            temp.IapId = "lb20180628psnail";
            msData.Add(temp.key, temp);

            temp = new StoreTemplate();
            temp.key = "NoAds";
            temp.Icon = "goods_NoAds";
            temp.IapId = "lb20180628psnoads";
            // NoAds is the last entry added, which makes six in total.
            msData.Add(temp.key, temp);
        }
        // Returned whether this call did the filling or an earlier call did.
        return msData;
    }

    /// <summary>
    /// Looks up exactly one entry by joining the arguments with colons, and returns null when no
    /// entry has that key. Tem("Spa") uses the key "Spa" and finds the entry. Tem("Spa", 1) uses
    /// "Spa:1" and returns null, because none of the six keys contains a colon.
    /// </summary>
    static public StoreTemplate Tem(params object[] keys) {
        // Fills the table on first use, the same way Lis does.
        Dic();

        // The first argument starts the key, with no colon before it. Calling Tem() with no
        // arguments throws IndexOutOfRangeException on keys[0]. A null first argument throws
        // NullReferenceException from ToString().
        StringBuilder key = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1) {
            for (int i = 1; i < keys.Length; i++) {
                // Each later argument is preceded by a colon, so the key has one fewer colon than
                // there are arguments. A null later argument adds nothing after its colon, so
                // ("a", null) gives "a:".
                key.Append(":").Append(keys[i]);
            }
        }

        // The match is exact and case-sensitive, because the dictionary uses the default string
        // comparer. Tem("spa") therefore finds nothing.
        if (msData.TryGetValue(key.ToString(), out StoreTemplate tem)) {
            return tem;
        } else {
            // A miss returns null rather than throwing, so callers must check the result before
            // reading Icon or IapId.
            return null;
        }
    }

    #endregion

}

/// <summary>
/// A keyed table of display strings built the same way as StoreTemplate. It has its own static
/// dictionary and init flag, so filling one table never fills the other.
/// </summary>
public class StringsTemplate
{

    // cid
    public string key;
    /// <summary>
    /// Display string in the language chosen when the table was filled. It may contain \n line
    /// breaks, symbol characters and bracketed markup such as [fff600]...[-], all stored exactly as
    /// written.
    /// </summary>
    public string text;

	#region 数据表

	// 数据容器
	protected static Dictionary<string, StringsTemplate> msData = new Dictionary<string, StringsTemplate>();

    // 数据初始化状态
    protected static bool msIsInit = false;

    #endregion
    #region 对数据表的访问接口

    /// <summary>
    /// Runs the same prefix search as StoreTemplate.Lis, over the text table. Text keys use
    /// underscores, not colons, so Lis("achi") builds "achi:" and matches nothing, because
    /// "achi_001:" does not start with it. Only a full key, such as Lis("achi_001"), or no argument
    /// at all returns entries.
    /// </summary>
    static public List<StringsTemplate> Lis(params object[] keys) {
        // If this is the first call into the class, filling the table here also fixes the
        // language.
        Dic();

        // Builds the colon-terminated prefix. With no arguments it stays empty, so every text
        // entry is returned.
        string key = "";
        foreach (var tem in keys) {
            key += tem + ":";
        }

        List<StringsTemplate> list = new List<StringsTemplate>();
        foreach (var item in msData) {
            // The added colon keeps keys that merely share a start from matching. Lis("infor_015")
            // returns only that entry and not infor_015_1, because "infor_015_1:" does not start
            // with "infor_015:".
            if ((item.Key + ":").StartsWith(key)) {
                list.Add(item.Value);
            }
        }
        // A new list on every call, which is empty when nothing matched.
        return list;
    }

    /// <summary>
    /// Fills the text table once, choosing one of two string sets from the language setting, and
    /// returns the shared dictionary. Both sets register the same keys, so a key that resolves in
    /// one language also resolves in the other. A key added to only one branch would make Tem
    /// return null whenever the other language is active.
    /// </summary>
    static public Dictionary<string, StringsTemplate> Dic() {
        // 未初始化
        if (!msIsInit) {
            // Set before filling, so the language is read only once. A later change to the setting
            // does not change texts already loaded, because nothing in this class clears the flag
            // or the dictionary.
            msIsInit = true;

            StringsTemplate temp;
            // The setting is turned into lower-case text, so only a value whose name reads
            // "chinese", in any casing, selects the first branch. Every other value falls through
            // to the default set.
            switch (SettingReader.ScriptableObject.Language.ToString().ToLower()) {
                case "chinese":
                    // Chinese set. It registers the same keys as the default branch, in the same
                    // order.
                    temp = new StringsTemplate();
                    temp.key = "coin_001";
                    temp.text = "金币";
                    // Add throws ArgumentException if a key repeats within a branch, so each key
                    // may appear only once per branch. Only one branch runs, so the same keys
                    // appearing in both branches do not collide.
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "GetFreePanel_0";
                    temp.text = "需要累计观看完视频";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "GetFreePanel_1";
                    temp.text = "永久获得游戏";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "GetFreePanel_watch";
                    temp.text = "继续观看";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "GetFreePanel_get";
                    temp.text = "兑换";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "GetFreePanel_con";
                    temp.text = "连接中…";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "ageboard_001";
                    temp.text = "你几岁了？";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "ageboard_002";
                    // The \n is part of the stored text, and the line break is left to whatever
                    // displays it.
                    temp.text = "请告诉我们你的年纪\n以便我们提供适当的游戏内容";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "ageboard_003";
                    temp.text = "年纪：";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "title_001";
                    temp.text = "每日登录";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_001";
                    temp.text = "每天登录游戏可以获得越来越漂亮的奖励哟！";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_015";
                    temp.text = "恭喜您！获得";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_001_1";
                    // Some texts contain symbol characters such as hearts. The font that displays
                    // them has to include those glyphs.
                    temp.text = "❤哇太棒啦！恭喜！";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_001_2";
                    temp.text = "您获得了";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "game_001";
                    temp.text = "美容馆";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "game_002";
                    temp.text = "更衣室";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "game_003";
                    temp.text = "美妆店";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "game_004";
                    temp.text = "美甲沙龙";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "game_005";
                    temp.text = "陈列室";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_001";
                    temp.text = "折扣";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_002";
                    temp.text = "完整版";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_002_1";
                    temp.text = "解锁全部游戏内容并移除广告！";
                    msData.Add(temp.key, temp);

                    // store_002_2 and store_002_3 are fragments, and where they split differs by
                    // language. Here the number is in the second fragment, while the default
                    // branch puts it in the first. Shown one after the other they form a full
                    // phrase in either language, but either one alone does not.
                    temp = new StringsTemplate();
                    temp.key = "store_002_2";
                    temp.text = "并赠送";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_002_3";
                    temp.text = "10000金币";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_003";
                    temp.text = "解锁全部衣服、头饰、\n眼镜、项圈等服饰";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_004";
                    temp.text = "解锁全部化妆品";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_005";
                    temp.text = "解锁全部美甲产品";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_006";
                    temp.text = "解锁全部美容馆道具";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_007";
                    temp.text = "已购买";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "title_002";
                    temp.text = "迷你商店";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "title_003";
                    temp.text = "商店";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_008";
                    temp.text = "移除广告";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_009";
                    temp.text = "恢复购买";
                    msData.Add(temp.key, temp);

                    // The six Goods_ keys are the StoreTemplate keys with Goods_ in front, one for
                    // each store entry, so Tem("Goods_" + key) finds the text for a store entry.
                    // Their texts repeat the matching store_ strings.
                    temp = new StringsTemplate();
                    temp.key = "Goods_GetAll";
                    temp.text = "完整版";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "Goods_NoAds";
                    temp.text = "移除广告";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "Goods_Spa";
                    temp.text = "解锁全部美容馆道具";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "Goods_Nail";
                    temp.text = "解锁全部美甲产品";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "Goods_Cosmetic";
                    temp.text = "解锁全部化妆品";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "Goods_Costumes";
                    temp.text = "解锁全部衣服、头饰、\n眼镜、项圈等服饰";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_001";
                    temp.text = "完成换装";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_002";
                    temp.text = "完成化妆";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_003";
                    temp.text = "完成美甲";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_004";
                    temp.text = "参与公主秀";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_005";
                    temp.text = "完成美容";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_006";
                    temp.text = "成功送客";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_007";
                    temp.text = "座无虚席";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_008";
                    temp.text = "顾客愿望";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_009";
                    temp.text = "获得金币";
                    msData.Add(temp.key, temp);

                    // achi_010 to achi_018 hold their counts as plain literals inside bracketed
                    // markup. Changing a count means editing the number between the tags in both
                    // branches, because these texts are not built from any other value.
                    temp = new StringsTemplate();
                    temp.key = "achi_010";
                    temp.text = "完成[fff600]1[-]次更衣室\n小游戏，可获得此成就";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_011";
                    temp.text = "完成[fff600]4[-]次美妆店\n小游戏，可获得此成就";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_012";
                    temp.text = "完成[fff600]4[-]次美甲沙龙\n小游戏，可获得此成就";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_013";
                    temp.text = "使用完成沙龙后的照片\n❤❤参与[fff600]8[-]次公主秀❤❤";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_014";
                    temp.text = "完成[fff600]4[-]次美容院\n小游戏，可获得此成就";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_015";
                    temp.text = "成功完成[fff600]10[-]次任意\n小游戏即可获得此成就";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_016";
                    temp.text = "完成[fff600]5[-]次店内无空余座位\n❤❤即可获得此成就❤❤";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_017";
                    temp.text = "完成[fff600]10[-]次选择或使用\n宠物喜欢的饰品或道具";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_018";
                    temp.text = "拥有[fff600]7000[-]金币\n❤即可获得此成就❤";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achitip_001";
                    // The line breaks in this text exist only in this branch. The default branch
                    // stores the same key as a single unbroken sentence.
                    temp.text = "获得全部的成就\n可以解锁莉比公主的\n专属大礼包哦！";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_002";
                    temp.text = "隐私政策";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_002_2";
                    temp.text = "家长指引";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_003";
                    temp.text = "已经成功的保存到了相册！";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_004";
                    temp.text = "没有保存成功！";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "title_004";
                    temp.text = "提 示";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "title_005";
                    temp.text = "信息";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_005";
                    temp.text = "点击跳过对话";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_006";
                    temp.text = "点此输入";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_007";
                    temp.text = "开始游戏";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "getfree_001";
                    temp.text = "免费获得";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "moregame_001";
                    temp.text = "更多游戏";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_008";
                    temp.text = "公主秀";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_009";
                    temp.text = "分享";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_010";
                    temp.text = "邮件";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_011";
                    temp.text = "照片";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_012";
                    temp.text = "联系我们";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_013";
                    temp.text = "关注我们";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_014";
                    temp.text = "为我们点赞";
                    msData.Add(temp.key, temp);

                    // The seven day labels use infor_015_1 for day 1 and infor_016 to infor_021
                    // for days 2 to 7. For day N from 2 to 7, the key number is 14 + N, so day 3
                    // is infor_017. For day 1, 14 + 1 gives infor_015, which holds a different
                    // text, so day 1 needs its own key.
                    temp = new StringsTemplate();
                    temp.key = "infor_015_1";
                    temp.text = "第一天";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_016";
                    temp.text = "第二天";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_017";
                    temp.text = "第三天";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_018";
                    temp.text = "第四天";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_019";
                    temp.text = "第五天";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_020";
                    temp.text = "第六天";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_021";
                    temp.text = "第七天";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_022";
                    temp.text = "金币不足！前往商店购买\n完整包，可以获得超多的金币哟！";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_022_1";
                    temp.text = "（完成游戏也能获得金币呢！）";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_023";
                    temp.text = "确定购买么？";
                    msData.Add(temp.key, temp);

                    // home_001 to home_004 each end in a comma and read as the start of a sentence
                    // that home_005 finishes.
                    temp = new StringsTemplate();
                    temp.key = "home_001";
                    temp.text = "你还没有完成小狗的美容呢，";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "home_002";
                    temp.text = "你还没有完成小狗的更衣呢，";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "home_003";
                    temp.text = "你还没有完成小狗的化妆呢，";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "home_004";
                    temp.text = "你还没有完成小狗的美甲呢，";
                    msData.Add(temp.key, temp);

                    // home_005 is the shared closing text that follows any of home_001 to
                    // home_004.
                    temp = new StringsTemplate();
                    temp.key = "home_005";
                    temp.text = "❤现在要离开吗？❤";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_024";
                    temp.text = "目前没有小顾客光顾哟~";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_024_1";
                    temp.text = "快去照顾其他的客人吧~！";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "show_001";
                    temp.text = "莉比公主";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "show_002";
                    temp.text = "每周之星";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "show_003";
                    temp.text = "哈哈，快来和王子公主们拍一个大合照，然后分享出来吧！";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "show_004";
                    temp.text = "让全世界的朋友都看到你的杰作哟！";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "show_005";
                    temp.text = "现在就去";
                    msData.Add(temp.key, temp);


                    // ageboard_004 is registered after the show_ entries rather than next to
                    // ageboard_001 to 003. Its position does not affect lookups, because the
                    // dictionary is keyed.
                    temp = new StringsTemplate();
                    temp.key = "ageboard_004";
                    temp.text = "好的";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "login_001";
                    temp.text = "漂亮钻石";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "login_002";
                    temp.text = "华丽脸绘";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "login_003";
                    temp.text = "完美套装";
                    msData.Add(temp.key, temp);

                    // replay001 has no underscore, unlike the other keys, so a lookup must use
                    // exactly this spelling.
                    temp = new StringsTemplate();
                    temp.key = "replay001";
                    temp.text = "重置";
                    msData.Add(temp.key, temp);
                    // Ends the Chinese set, so the default set below does not run.
                    break;
                // Any language value other than "chinese" lands here, so this set is also the
                // fallback for every other setting.
                default:
                    // Default set. It has the same keys as the Chinese branch, with English texts.
                    temp = new StringsTemplate();
                    temp.key = "coin_001";
                    temp.text = "coins";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "GetFreePanel_0";
                    temp.text = "You need to watch the videos";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "GetFreePanel_1";
                    temp.text = "Permanently get the game";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "GetFreePanel_watch";
                    temp.text = "Watch Now!";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "GetFreePanel_get";
                    temp.text = "Get";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "GetFreePanel_con";
                    temp.text = "Connecting...";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "ageboard_001";
                    temp.text = "How old are you?";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "ageboard_002";
                    temp.text = "Please let us know your age so that\nwe can tailor this game appropriately";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "ageboard_003";
                    temp.text = "Age:";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "title_001";
                    temp.text = "Daily Bonus";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_001";
                    temp.text = "Please log in every day to get bonus!";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_015";
                    temp.text = "Congratulations! You get";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_001_1";
                    temp.text = "Congratulations!";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_001_2";
                    temp.text = "You get";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "game_001";
                    temp.text = "Beauty Salon";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "game_002";
                    temp.text = "Dress Up";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "game_003";
                    temp.text = "Make Up";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "game_004";
                    temp.text = "Nail Salon";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "game_005";
                    temp.text = "Achievement";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_001";
                    temp.text = "DISCOUNT";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_002";
                    temp.text = "Full Version";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_002_1";
                    temp.text = "Unlock Everything & Remove Ads!";
                    msData.Add(temp.key, temp);

                    // Here the number is in store_002_2 and the gift wording in store_002_3, the
                    // reverse of the split in the Chinese set.
                    temp = new StringsTemplate();
                    temp.key = "store_002_2";
                    temp.text = "+ 10000";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_002_3";
                    temp.text = "coins as gift";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_003";
                    temp.text = "Unlock All the Outfits";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_004";
                    temp.text = "Unlock All the Cosmetics";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_005";
                    temp.text = "Unlock All the Nail Items";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_006";
                    temp.text = "Unlock All the Beauty Items";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_007";
                    temp.text = "Purchased";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "title_002";
                    temp.text = "Mini Store";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "title_003";
                    temp.text = "Store";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_008";
                    temp.text = "No Ads";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "store_009";
                    temp.text = "RESTORE";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "Goods_GetAll";
                    temp.text = "Full Version";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "Goods_NoAds";
                    temp.text = "No Ads";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "Goods_Spa";
                    temp.text = "Unlock All the Beauty Items";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "Goods_Nail";
                    temp.text = "Unlock All the Nail Items";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "Goods_Cosmetic";
                    temp.text = "Unlock All the Cosmetics";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "Goods_Costumes";
                    temp.text = "Unlock All the Outfits";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_001";
                    temp.text = "Dress up";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_002";
                    temp.text = "Make up";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_003";
                    temp.text = "Manicure";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_004";
                    temp.text = "Join show";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_005";
                    temp.text = "Beauty salon";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_006";
                    temp.text = "Served guests";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_007";
                    temp.text = "Full house";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_008";
                    temp.text = "Satisfied guests";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_009";
                    temp.text = "Get coins";
                    msData.Add(temp.key, temp);

                    // The achievement texts use the same bracketed count markup as the Chinese
                    // set, with the same counts: 1, 4, 4, 8, 4, 10, 5, 10 and 7000.
                    temp = new StringsTemplate();
                    temp.key = "achi_010";
                    temp.text = "Complete Dress Up mini game for [fff600]1[-] times to get this achievement";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_011";
                    temp.text = "Complete Make Up mini game for [fff600]4[-] times to get this achievement";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_012";
                    temp.text = "Complete Nail Salon mini game for [fff600]4[-] times to get this achievement";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_013";
                    temp.text = "Submit pictures for show for [fff600]8[-] times to get this achievement";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_014";
                    temp.text = "Complete Beauty Salon mini game for [fff600]4[-] times to get this achievement";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_015";
                    temp.text = "Complete any mini game for [fff600]10[-] times to get this achievement";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_016";
                    temp.text = "Make the salon full of guests for [fff600]5[-] times to get this achievement";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_017";
                    temp.text = "Pick the pets' favorite items for [fff600]10[-] times to get this achievement";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achi_018";
                    temp.text = "❤Collect [fff600]7000[-] coins❤\nto get this achievement";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "achitip_001";
                    temp.text = "Please get all the achievements first before claiming this gift.";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_002";
                    temp.text = "Privacy";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_002_2";
                    temp.text = "For Parents";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_003";
                    temp.text = "Successfully saved it to the album!";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_004";
                    temp.text = "Unable to save it!";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "title_004";
                    temp.text = "TIP";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "title_005";
                    temp.text = "INFO";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_005";
                    temp.text = "Tap to skip";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_006";
                    temp.text = "You can type here";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_007";
                    temp.text = "play";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "getfree_001";
                    temp.text = "Get Free";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "moregame_001";
                    temp.text = "More Games";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_008";
                    temp.text = "Show";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_009";
                    temp.text = "Share";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_010";
                    temp.text = "E-mail";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_011";
                    temp.text = "Photos";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_012";
                    temp.text = "Contact Us";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_013";
                    temp.text = "Like Us";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_014";
                    temp.text = "Rate Us";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_015_1";
                    temp.text = "DAY 1";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_016";
                    temp.text = "DAY 2";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_017";
                    temp.text = "DAY 3";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_018";
                    temp.text = "DAY 4";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_019";
                    temp.text = "DAY 5";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_020";
                    temp.text = "DAY 6";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_021";
                    temp.text = "DAY 7";
                    msData.Add(temp.key, temp);

                    // This text has no \n, unlike the Chinese version of the same key, so any
                    // wrapping is left to the display.
                    temp = new StringsTemplate();
                    temp.key = "infor_022";
                    temp.text = "Sorry, you don't have enough coins to exchange for this. Why not buy the full version, and you'll get lots of coins as a gift?";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_022_1";
                    temp.text = "(Or you can play the mini games to earn coins!)";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_023";
                    temp.text = "Are you sure to exchange for this?";
                    msData.Add(temp.key, temp);

                    // As in the Chinese set, home_001 to home_004 end in a comma and home_005
                    // supplies the closing question.
                    temp = new StringsTemplate();
                    temp.key = "home_001";
                    temp.text = "It's not finished yet,";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "home_002";
                    temp.text = "The pet needs you to stay,";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "home_003";
                    temp.text = "The pet wants to look pretty,";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "home_004";
                    temp.text = "The manicure hasn't been done,";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    // The lower-case start lets this text follow any of the four comma-ended
                    // openings above.
                    temp.key = "home_005";
                    temp.text = "are you sure you want to leave?";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_024";
                    temp.text = "No puppy's here.";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "infor_024_1";
                    temp.text = "Go serve the others.";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "show_001";
                    temp.text = "PRINCESS LIBBY";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "show_002";
                    temp.text = "BEST PHOTO OF THE WEEK";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "show_003";
                    temp.text = "Hey~ Come and take a photo for the Royals.";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "show_004";
                    temp.text = "Then share it with people all over the world.";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "show_005";
                    temp.text = "Go now";
                    msData.Add(temp.key, temp);

                    // Registered in the same position as in the Chinese set, right after show_005.
                    temp = new StringsTemplate();
                    temp.key = "ageboard_004";
                    temp.text = "OK";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "login_001";
                    temp.text = "Beauty Song";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "login_002";
                    temp.text = "Beauty Mei";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "login_003";
                    temp.text = "Beauty Wen";
                    msData.Add(temp.key, temp);

                    temp = new StringsTemplate();
                    temp.key = "replay001";
                    temp.text = "Reset";
                    msData.Add(temp.key, temp);

                    // Ends the default set. Both branches finish with replay001 as the last key
                    // added.
                    break;
            }
        }
        // Returned whether the table was filled just now or on an earlier call.
        return msData;
    }

    /// <summary>
    /// Exact lookup of one text by a colon-joined key. No text key contains a colon, so only
    /// single-argument calls such as Tem("coin_001") can find an entry. Any miss returns null
    /// rather than a fallback string.
    /// </summary>
    static public StringsTemplate Tem(params object[] keys) {
        // Filling on first use also fixes the language at this moment.
        Dic();

        // Calling with no arguments throws IndexOutOfRangeException. A null first argument throws
        // NullReferenceException.
        StringBuilder key = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1) {
            for (int i = 1; i < keys.Length; i++) {
                // Each extra argument adds a colon and its text, so Tem("coin", "001") looks for
                // "coin:001", not "coin_001", and returns null.
                key.Append(":").Append(keys[i]);
            }
        }

        // The match is exact and case-sensitive, so "Coin_001" misses even though "coin_001"
        // exists.
        if (msData.TryGetValue(key.ToString(), out StringsTemplate tem)) {
            return tem;
        } else {
            // Callers reading .text must handle null for unknown keys, which includes any key
            // present in only one language branch.
            return null;
        }
    }

    #endregion

}
