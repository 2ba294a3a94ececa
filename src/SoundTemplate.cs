/*
 * Holds a fixed, in-memory table of sound entries keyed by strings of the form "group:item", such
 * as "000:001", "home:002" or "general:017", and offers two ways to read it. Dic fills the static
 * dictionary msData on its first call and returns that same dictionary on every later call. Lis
 * and Tem both call Dic before reading, so callers need no separate set-up step and either one can
 * be the first call into the class. Tem joins its arguments with ':' and does one exact lookup,
 * while Lis joins them into a prefix and scans every entry for keys that lie under it. Each entry
 * carries one or more names, a loop flag, a delay, a volume and two comma-separated lists of other
 * keys from the same table.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// One sound entry plus the static lookup over all entries. Instances are plain data holders whose
/// public fields Dic sets directly after construction. Nothing here copies an entry on the way out,
/// so a caller that changes a field on an entry returned by Lis or Tem changes the shared table
/// that every later lookup sees.
/// </summary>
public class SoundTemplate
{
    /// <summary>
    /// Shared table keyed by the full "group:item" string. Dic fills it with Add, so adding a key
    /// that is already present makes Dic throw ArgumentException part-way through the fill. Because
    /// the field is static and Dic returns this instance itself, every caller and every subclass
    /// works on the same dictionary object.
    /// </summary>
    protected static Dictionary<string, SoundTemplate> msData = new Dictionary<string, SoundTemplate>();
    /// <summary>
    /// Guards the one-time fill in Dic. It is false until the first call and true from then on, so
    /// later calls to Dic, Lis and Tem skip the fill and read msData as it currently stands.
    /// </summary>
    protected static bool msIsInit = false;
    /// <summary>
    /// Copy of the dictionary key, written just before each Add in Dic, and every entry sets it to
    /// the same string it is stored under. The lookups in Lis and Tem match on the dictionary key,
    /// not on this field, so a new entry must keep the two equal by hand.
    /// </summary>
    public string key;

    /// <summary>
    /// Comma-separated list of other keys from this table, or an empty string when the entry names
    /// none. For example, 008:004 holds just "008:003". This class only stores the list; its effect
    /// depends on whatever code reads the field.
    /// </summary>
    public string MutexSoundID;

    /// <summary>
    /// Second comma-separated key list. It often equals MutexSoundID but not always. On 005:004 it
    /// leaves out 005:004 and 005:005. On 000:015 to 000:018 and on 008:004 to 008:007 it is empty
    /// while MutexSoundID is not.
    /// </summary>
    public string MutexAndStopSoundID;

    /// <summary>
    /// One or more sound names joined by ':'. For example, 000:003 holds
    /// "puppy_hello01:puppy_hello02", and general:017 holds ten names.
    /// </summary>
    public string Name;

    /// <summary>
    /// Every entry in Dic sets this to 0.
    /// </summary>
    public float Delay;

    /// <summary>
    /// True on 000:001, on most 001 entries, on every 003 entry, on 004:001 and 004:003, and on
    /// general:018 to general:021. It is false on all other entries.
    /// </summary>
    public bool IsLoop;

    /// <summary>
    /// Every entry in Dic sets this to 1.
    /// </summary>
    public float Volume;

    /// <summary>
    /// The parameterless constructor leaves the strings null, the floats at 0 and IsLoop false. Dic
    /// assigns every field right after construction, so no stored entry keeps a null Name or a null
    /// list.
    /// </summary>
    public SoundTemplate() {}

	/// <summary>
	/// Returns every entry whose key equals the joined arguments or begins with them followed by
	/// ':'. Each argument is turned into text with ToString and given a trailing ':', so Lis("000")
	/// builds "000:" and Lis("000", "003") builds "000:003:". Passing no arguments leaves the
	/// prefix empty and returns every entry. A null argument makes ToString throw. Each call builds
	/// a fresh list, but the list holds the shared entry objects themselves, not copies.
	/// </summary>
	public static List<SoundTemplate> Lis(params System.Object[] keys)
	{
		// Calling Dic first makes sure the table is filled before the scan, so Lis works even when
		// it is the first call into the class.
		Dictionary<string, SoundTemplate> dic = Dic();
        // Starts empty, which is why a call with no arguments matches every key in the loop below.
        string str = string.Empty;
        foreach (var item in keys)
        {
            // Numbers are not padded here. Lis(0) builds "0:", which matches no "000:..." key, so
            // callers must pass each part exactly as it is written in the keys, for example the
            // string "000".
            str += item.ToString() + ":";
        }
        // A new list on each call. The entries it holds are the shared ones in msData.
        List<SoundTemplate> list = new List<SoundTemplate>();
        // A full scan of every stored entry, so the cost grows with the table. Results come out in
        // the dictionary's enumeration order, not sorted by key.
        foreach (var item in dic)
        {
            // Appending ':' to each key before the test lets a whole-key match count while keeping
            // partial parts out. With prefix "000:003:", key "000:003" becomes "000:003:" and
            // matches. Key "000:003_1" becomes "000:003_1:" and fails, because '_' follows
            // "000:003". With prefix "home:", the four home entries match. This StartsWith
            // overload compares using the current culture.
            if ((item.Key.ToString() + ":").StartsWith(str))
            {
                list.Add(item.Value);
            }
        }
        // Returns an empty list, not null, when nothing matches.
        return list;
    }

    /// <summary>
    /// Returns the shared table, filling it on the first call only. Inside the flag check, each
    /// entry is created, its fields are set one by one, and it is added under its key. After that,
    /// every call returns the same dictionary object at once. New entries belong in this block with
    /// a key not used above, because Add throws on a repeat.
    /// </summary>
    public static Dictionary<string, SoundTemplate> Dic()
    {
        // Only the first call enters this block; every later call goes straight to the return
        // below.
        if (!msIsInit)
        {
            // The flag is set before the entries are added, so this block is entered at most once
            // per process.
            msIsInit = true;
            // One variable is reused for every entry. Each new expression creates a distinct
            // object, so reassigning the variable leaves the entries already stored in msData
            // untouched.
            SoundTemplate tempSoundTemplate;
            tempSoundTemplate = new SoundTemplate();
            // Keys join a group part and an item part with ':'. Lis and Tem both build their
            // search text from parts separated by ':', so a key without this layout can only be
            // found by passing it whole as one argument.
            tempSoundTemplate.key = "000:001";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p000_bgm";
                tempSoundTemplate.Delay = 0;
                // Loops, unlike the single-shot entries that follow in group 000.
                tempSoundTemplate.IsLoop = true;
                tempSoundTemplate.Volume = 1;
                // The same string as the key field above is used as the dictionary key; the two
                // are repeated in every block.
                msData.Add("000:001", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "000:002";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "puppy_unhappy";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:002", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "000:003";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                // Name holds two names joined by ':'. The two entries that follow store each of
                // those names on its own, under 000:003_1 and 000:003_2.
                tempSoundTemplate.Name = "puppy_hello01:puppy_hello02";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:003", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            // The "_1" suffix keeps this key out of Lis("000", "003"), which matches only
            // "000:003". Lis("000") still returns it, because "000:003_1:" begins with "000:".
            tempSoundTemplate.key = "000:003_1";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "puppy_hello01";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:003_1", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            // Tem("000", "003_2") and Tem("000:003_2") both build this key, since Tem only joins
            // its parts with ':'.
            tempSoundTemplate.key = "000:003_2";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "puppy_hello02";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:003_2", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "000:004";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p000_open";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:004", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "000:005";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p000_jump";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:005", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "000:006";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p000_cashier";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:006", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "000:007";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p000_earn";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:007", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            // Item numbers jump from 007 to 013 here. Tem for an unused number such as ("000",
            // "008") returns null.
            tempSoundTemplate.key = "000:013";
                // Both lists name 000:021 to 000:024, 008:003 to 008:007, 005:004 and 005:005.
                // Each of these IDs is a key defined elsewhere in this table.
                tempSoundTemplate.MutexSoundID = "000:021,000:022,000:023,000:024,008:003,008:004,008:005,008:006,008:007,005:004,005:005";
                tempSoundTemplate.MutexAndStopSoundID = "000:021,000:022,000:023,000:024,008:003,008:004,008:005,008:006,008:007,005:004,005:005";
                // Three names joined by ':' under a single key. No separate per-name keys exist
                // for these, unlike 000:003.
                tempSoundTemplate.Name = "voice_inter01:voice_inter02:voice_inter03";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:013", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "000:014";
                // The same lists as 000:013, with 000:013 itself added at the front.
                tempSoundTemplate.MutexSoundID = "000:013,000:021,000:022,000:023,000:024,008:003,008:004,008:005,008:006,008:007,005:004,005:005";
                tempSoundTemplate.MutexAndStopSoundID = "000:013,000:021,000:022,000:023,000:024,008:003,008:004,008:005,008:006,008:007,005:004,005:005";
                // Three names joined by ':', as in 000:013.
                tempSoundTemplate.Name = "voice_leave01:voice_leave02:voice_leave03";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:014", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "000:015";
                // Only MutexSoundID is set here, to a single home key, and MutexAndStopSoundID
                // stays empty. Entries 000:016, 000:017 and 000:018 follow the same pattern with
                // home:002, home:003 and home:004, each defined further down.
                tempSoundTemplate.MutexSoundID = "home:001";
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                // Two names joined by ':'. The next three entries also hold two names each.
                tempSoundTemplate.Name = "voice_beginspa01:voice_beginspa02";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:015", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "000:016";
                tempSoundTemplate.MutexSoundID = "home:002";
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "voice_begindress01:voice_begindress02";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:016", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "000:017";
                tempSoundTemplate.MutexSoundID = "home:003";
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "voice_beginmake01:voice_beginmake02";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:017", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "000:018";
                tempSoundTemplate.MutexSoundID = "home:004";
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "voice_beginnail01:voice_beginnail02";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:018", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "000:019";
                // The longest lists in the table. Besides the 008 and 005:004/005:005 IDs, they
                // also name 000:013, 000:014, 000:020, 005:001, 005:002 and 009:003 to 009:005.
                tempSoundTemplate.MutexSoundID = "000:013,000:014,000:020,008:003,008:004,008:005,008:006,008:007,005:004,005:005,005:001,005:002,009:003,009:004,009:005";
                tempSoundTemplate.MutexAndStopSoundID = "000:013,000:014,000:020,008:003,008:004,008:005,008:006,008:007,005:004,005:005,005:001,005:002,009:003,009:004,009:005";
                // Six names joined by ':' under one key.
                tempSoundTemplate.Name = "voice_main01:voice_main02:voice_main03:voice_main04:voice_main05:voice_main06";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:019", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "000:020";
                // 000:020 and 000:021 carry this same pair of lists. The lists include 000:024,
                // the 008 and 005 IDs, and 009:003 and 009:004.
                tempSoundTemplate.MutexSoundID = "000:024,008:003,008:004,008:005,008:006,008:007,005:004,005:005,009:003,009:004";
                tempSoundTemplate.MutexAndStopSoundID = "000:024,008:003,008:004,008:005,008:006,008:007,005:004,005:005,009:003,009:004";
                tempSoundTemplate.Name = "voice_leader01:voice_leader02:voice_leader03";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:020", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "000:021";
                tempSoundTemplate.MutexSoundID = "000:024,008:003,008:004,008:005,008:006,008:007,005:004,005:005,009:003,009:004";
                tempSoundTemplate.MutexAndStopSoundID = "000:024,008:003,008:004,008:005,008:006,008:007,005:004,005:005,009:003,009:004";
                // A single name, so this Name holds no ':'.
                tempSoundTemplate.Name = "voice_guide04";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:021", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "000:022";
                // Shorter than its neighbours: this list leaves out 008:003, 000:024 and the 009
                // IDs.
                tempSoundTemplate.MutexSoundID = "008:004,008:005,008:006,008:007,005:004,005:005";
                tempSoundTemplate.MutexAndStopSoundID = "008:004,008:005,008:006,008:007,005:004,005:005";
                tempSoundTemplate.Name = "voice_guide05";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:022", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "000:023";
                // 000:023 and 000:024 share these lists, which are the 000:021 lists without
                // 000:024. Neither entry names its own key.
                tempSoundTemplate.MutexSoundID = "008:003,008:004,008:005,008:006,008:007,005:004,005:005,009:003,009:004";
                tempSoundTemplate.MutexAndStopSoundID = "008:003,008:004,008:005,008:006,008:007,005:004,005:005,009:003,009:004";
                tempSoundTemplate.Name = "voice_guide09";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:023", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "000:024";
                tempSoundTemplate.MutexSoundID = "008:003,008:004,008:005,008:006,008:007,005:004,005:005,009:003,009:004";
                tempSoundTemplate.MutexAndStopSoundID = "008:003,008:004,008:005,008:006,008:007,005:004,005:005,009:003,009:004";
                tempSoundTemplate.Name = "voice_guide10";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("000:024", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "001:001";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p001_comb";
                tempSoundTemplate.Delay = 0;
                // Group 001 mixes looping entries (001:001 to 001:003, 001:005, 001:006 and
                // 001:009) with single-shot ones (001:004 and 001:008).
                tempSoundTemplate.IsLoop = true;
                tempSoundTemplate.Volume = 1;
                msData.Add("001:001", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "001:002";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p001_soap";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = true;
                tempSoundTemplate.Volume = 1;
                msData.Add("001:002", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "001:003";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p001_shower";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = true;
                tempSoundTemplate.Volume = 1;
                msData.Add("001:003", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "001:004";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p001_extr";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("001:004", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "001:005";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p001_oil";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = true;
                tempSoundTemplate.Volume = 1;
                msData.Add("001:005", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "001:006";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p001_perfume";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = true;
                tempSoundTemplate.Volume = 1;
                msData.Add("001:006", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            // A "home" key is stored among the 001 entries. Insertion position has no effect on
            // Tem, and Lis("home") still finds all four home keys wherever they sit.
            tempSoundTemplate.key = "home:001";
                // All four home entries carry this same list in both fields: 000:013, 008:003 to
                // 008:007, 009:003 and 009:004.
                tempSoundTemplate.MutexSoundID = "000:013,008:003,008:004,008:005,008:006,008:007,009:003,009:004";
                tempSoundTemplate.MutexAndStopSoundID = "000:013,008:003,008:004,008:005,008:006,008:007,009:003,009:004";
                tempSoundTemplate.Name = "voice_goback01";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("home:001", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "001:008";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                // Three names joined by ':' with both lists left empty, unlike other multi-name
                // entries such as 000:013.
                tempSoundTemplate.Name = "voice_spa01:voice_spa02:voice_spa03";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("001:008", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "001:009";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p001_dry";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = true;
                tempSoundTemplate.Volume = 1;
                msData.Add("001:009", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "home:002";
                tempSoundTemplate.MutexSoundID = "000:013,008:003,008:004,008:005,008:006,008:007,009:003,009:004";
                tempSoundTemplate.MutexAndStopSoundID = "000:013,008:003,008:004,008:005,008:006,008:007,009:003,009:004";
                tempSoundTemplate.Name = "voice_goback02";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("home:002", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            // Group 002 starts at 002:002 with no 002:001, so Tem("002", "001") returns null and
            // Lis("002") returns three entries.
            tempSoundTemplate.key = "002:002";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "voice_guide06";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("002:002", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "002:003";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "voice_guide07";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("002:003", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "002:004";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "voice_guide08";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("002:004", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "003:001";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                // Every 003 entry loops.
                tempSoundTemplate.Name = "p003_lash";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = true;
                tempSoundTemplate.Volume = 1;
                msData.Add("003:001", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "003:002";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p003_paint";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = true;
                tempSoundTemplate.Volume = 1;
                msData.Add("003:002", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "003:003";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p003_shadow";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = true;
                tempSoundTemplate.Volume = 1;
                msData.Add("003:003", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "003:004";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                // 003:003, 003:004 and 003:005 store the same name "p003_shadow" under three
                // different keys. Changing the name for one key leaves the other two as they are.
                tempSoundTemplate.Name = "p003_shadow";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = true;
                tempSoundTemplate.Volume = 1;
                msData.Add("003:004", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "003:005";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p003_shadow";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = true;
                tempSoundTemplate.Volume = 1;
                msData.Add("003:005", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "home:003";
                tempSoundTemplate.MutexSoundID = "000:013,008:003,008:004,008:005,008:006,008:007,009:003,009:004";
                tempSoundTemplate.MutexAndStopSoundID = "000:013,008:003,008:004,008:005,008:006,008:007,009:003,009:004";
                tempSoundTemplate.Name = "voice_goback03";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                // The third of the four home entries, added among the 003 and 004 entries;
                // Lis("home") finds it all the same.
                msData.Add("home:003", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "004:001";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p004_towel";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = true;
                tempSoundTemplate.Volume = 1;
                msData.Add("004:001", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "004:002";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p004_clippers";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("004:002", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "004:003";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p004_polish";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = true;
                tempSoundTemplate.Volume = 1;
                msData.Add("004:003", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "004:004";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p004_diamond";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("004:004", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            // Group 004 jumps from 004:004 to 004:009, so lookups for 004:005 to 004:008 return
            // null.
            tempSoundTemplate.key = "004:009";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "common_exchange02";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("004:009", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "home:004";
                tempSoundTemplate.MutexSoundID = "000:013,008:003,008:004,008:005,008:006,008:007,009:003,009:004";
                tempSoundTemplate.MutexAndStopSoundID = "000:013,008:003,008:004,008:005,008:006,008:007,009:003,009:004";
                tempSoundTemplate.Name = "voice_goback04";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("home:004", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            // Group 005 starts here; 005:004 and 005:005 below are the only 005 keys that other
            // entries name in their lists.
            tempSoundTemplate.key = "005:001";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p000_unlockachi";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("005:001", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "005:002";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p000_unlockall";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("005:002", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "005:003";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p005_get";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("005:003", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "005:004";
                // Here the two lists differ: MutexSoundID also names 005:004 (this entry's own
                // key) and 005:005, which MutexAndStopSoundID leaves out.
                tempSoundTemplate.MutexSoundID = "008:003,008:004,008:005,008:006,008:007,005:004,005:005";
                tempSoundTemplate.MutexAndStopSoundID = "008:003,008:004,008:005,008:006,008:007";
                tempSoundTemplate.Name = "voice_achieve01:voice_achieve02";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("005:004", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "005:005";
                // 005:005 names no other key, though many entries above name it in their lists.
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "voice_achieve03";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("005:005", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "006:001";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p006_begin";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("006:001", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "006:002";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p006_decoration";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("006:002", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "006:003";
                // MutexSoundID adds 006:006 to the five 008 IDs that MutexAndStopSoundID holds.
                tempSoundTemplate.MutexSoundID = "008:003,008:004,008:005,008:006,008:007,006:006";
                tempSoundTemplate.MutexAndStopSoundID = "008:003,008:004,008:005,008:006,008:007";
                tempSoundTemplate.Name = "voice_name";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("006:003", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "006:004";
                // 006:004 and 006:005 add both 006:006 and 006:003 to MutexSoundID only;
                // MutexAndStopSoundID keeps just the five 008 IDs.
                tempSoundTemplate.MutexSoundID = "008:003,008:004,008:005,008:006,008:007,006:006,006:003";
                tempSoundTemplate.MutexAndStopSoundID = "008:003,008:004,008:005,008:006,008:007";
                tempSoundTemplate.Name = "voice_guide01";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("006:004", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "006:005";
                tempSoundTemplate.MutexSoundID = "008:003,008:004,008:005,008:006,008:007,006:006,006:003";
                tempSoundTemplate.MutexAndStopSoundID = "008:003,008:004,008:005,008:006,008:007";
                tempSoundTemplate.Name = "voice_guide02";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("006:005", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "006:006";
                // These lists begin with the 009 IDs, then 000:013 and the 005 pair, and hold no
                // 008 IDs, unlike 006:003 to 006:005.
                tempSoundTemplate.MutexSoundID = "009:003,009:004,000:013,005:004,005:005";
                tempSoundTemplate.MutexAndStopSoundID = "009:003,009:004,000:013,005:004,005:005";
                tempSoundTemplate.Name = "voice_guide03";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("006:006", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            // Group 008 begins at 008:002; there is no 008:001.
            tempSoundTemplate.key = "008:002";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p008_bought";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("008:002", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "008:003";
                // 008:003 names no other key. 008:004 to 008:007 each name it in MutexSoundID
                // alone, with MutexAndStopSoundID empty.
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "voice_paid01";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("008:003", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "008:004";
                tempSoundTemplate.MutexSoundID = "008:003";
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "voice_paid02";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("008:004", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "008:005";
                tempSoundTemplate.MutexSoundID = "008:003";
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "voice_paid03";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("008:005", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "008:006";
                tempSoundTemplate.MutexSoundID = "008:003";
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "voice_paid04";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("008:006", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "008:007";
                tempSoundTemplate.MutexSoundID = "008:003";
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "voice_paid05";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("008:007", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "009:001";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p009_popout";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("009:001", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "009:002";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p009_get";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("009:002", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "009:003";
                // 009:003 and 009:004 share identical lists, ending with 009:005.
                tempSoundTemplate.MutexSoundID = "000:013,008:003,008:004,008:005,008:006,008:007,009:005";
                tempSoundTemplate.MutexAndStopSoundID = "000:013,008:003,008:004,008:005,008:006,008:007,009:005";
                tempSoundTemplate.Name = "voice_login01";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("009:003", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "009:004";
                tempSoundTemplate.MutexSoundID = "000:013,008:003,008:004,008:005,008:006,008:007,009:005";
                tempSoundTemplate.MutexAndStopSoundID = "000:013,008:003,008:004,008:005,008:006,008:007,009:005";
                tempSoundTemplate.Name = "voice_login02";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("009:004", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "009:005";
                // MutexSoundID names this entry's own key, 009:005. Compared with
                // MutexAndStopSoundID, it also names 005:004 and 005:005.
                tempSoundTemplate.MutexSoundID = "000:013,008:003,008:004,008:005,008:006,008:007,009:005,005:004,005:005";
                tempSoundTemplate.MutexAndStopSoundID = "000:013,008:003,008:004,008:005,008:006,008:007,009:005";
                // Two names joined by ':'.
                tempSoundTemplate.Name = "voice_get01:voice_get02";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("009:005", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            // The general group begins at general:002 and skips general:006, so lookups for those
            // two items return null.
            tempSoundTemplate.key = "general:002";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "puppy_happy01";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("general:002", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "general:003";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "common_click";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("general:003", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "general:004";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "common_clickback";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("general:004", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "general:005";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "common_pickup";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("general:005", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "general:007";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "common_prodown";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("general:007", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "general:008";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "common_unlock";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("general:008", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "general:009";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "common_shot";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("general:009", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "general:010";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "common_pop";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("general:010", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "general:011";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "common_exchange";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("general:011", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "general:012";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "common_show";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("general:012", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "general:013";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "common_flyin";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("general:013", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "general:014";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "common_warming";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("general:014", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "general:015";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "common_usecoin";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("general:015", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "general:016";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p000_click";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("general:016", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "general:017";
                tempSoundTemplate.MutexSoundID = ",008:003,008:004,008:005,008:006,008:007";
                tempSoundTemplate.MutexAndStopSoundID = ",008:003,008:004,008:005,008:006,008:007";
                // Ten names joined by ':', the most of any Name in this table.
                tempSoundTemplate.Name = "voice_finish01:voice_finish02:voice_finish03:voice_finish04:voice_finish05:voice_finish06:voice_finish07:voice_finish08:voice_finish09:voice_finish10";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = false;
                tempSoundTemplate.Volume = 1;
                msData.Add("general:017", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "general:018";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                // general:018 to general:021 are the looping entries in the general group.
                tempSoundTemplate.Name = "p000_bgm02";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = true;
                tempSoundTemplate.Volume = 1;
                msData.Add("general:018", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "general:019";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p000_bgm03";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = true;
                tempSoundTemplate.Volume = 1;
                msData.Add("general:019", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "general:020";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p000_bgm04";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = true;
                tempSoundTemplate.Volume = 1;
                msData.Add("general:020", tempSoundTemplate);
            tempSoundTemplate = new SoundTemplate();
            tempSoundTemplate.key = "general:021";
                tempSoundTemplate.MutexSoundID = string.Empty;
                tempSoundTemplate.MutexAndStopSoundID = string.Empty;
                tempSoundTemplate.Name = "p000_bgm05";
                tempSoundTemplate.Delay = 0;
                tempSoundTemplate.IsLoop = true;
                tempSoundTemplate.Volume = 1;
                // The last Add of the fill. Any entry added after this line runs only if it stays
                // inside the flag block.
                msData.Add("general:021", tempSoundTemplate);
        }

        // Returns the same dictionary object on every call. Callers that Add or Remove through it
        // change what Lis and Tem return afterwards.
        return msData;
    }

    /// <summary>
    /// Returns the one entry whose key equals all arguments joined by ':', or null when no such key
    /// exists. Tem("000", "003") builds "000:003" and finds that entry, and Tem("000:003") builds
    /// the same key from one argument. Unlike Lis it never matches on a prefix, so Tem("000") finds
    /// nothing, since no key is just "000". At least one argument is required; with none, keys[0]
    /// throws IndexOutOfRangeException.
    /// </summary>
    public static SoundTemplate Tem(params System.Object[] keys)
    {
		// Called only for its fill side effect. The returned reference is ignored because msData
		// is read directly below.
		Dic();
        // The first part starts the key with no leading ':'. A null first argument throws here.
        StringBuilder builder = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            // Each later part gets a ':' in front, so three arguments "a", "b" and "c" build
            // "a:b:c".
            for (int a = 1; a < keys.Length; a++)
            {
                // As in Lis, numbers are formatted by ToString without padding. Tem(0, 1) builds
                // "0:1" and returns null.
                builder.Append(":").Append(keys[a].ToString());
            }
        }

        // TryGetValue keeps a missing key from throwing. The match is exact and case-sensitive,
        // since the dictionary uses the default string comparer.
        if (msData.TryGetValue(builder.ToString(), out var v))
        {
            return v;
        }

        // Callers must check for null before using the result.
        return null;
    }
}
