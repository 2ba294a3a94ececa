/// <summary>
/// Builds a table of 110 named records on first use, keeps it for the life of the process, and
/// offers two ways to read it. Each record has a key, eight string slots and eight float factors.
/// Dic fills the shared dictionary on its first call and returns that same instance on every call.
/// Lis and Tem each call Dic first, so any of the three can be the first entry point. Tem joins its
/// arguments with ":" and does one exact lookup, returning null on a miss. Lis returns every record
/// whose key matches its colon-terminated prefix, and all three hand out the stored objects
/// themselves.
/// </summary>
public class ColorChangeTemplate
{
    /// <summary>
    /// Dictionary key for the record. Dic passes this field to Add, so it must differ across all
    /// blocks. Tem and Lis match against the dictionary key, which stays equal to this field only
    /// while nobody reassigns it after insertion.
    /// </summary>
    public string key;

    /// <summary>
    /// Each ColorN holds either an empty string or four comma-separated integers, stored exactly as
    /// written. Nothing in this class parses it or checks it against its HueFactorN. Several
    /// records pair an empty string with a non-zero factor, and a few pair a filled string with a
    /// factor of 0.
    /// </summary>
    public string Color1;
    /// <summary>
    /// HueFactorN goes with the ColorN of the same number. The values assigned in Dic lie between 0
    /// and 1f, the smallest non-zero one being 0.5f. The class does no range check, so any float
    /// assigned later is kept.
    /// </summary>
    public float HueFactor1;

    public string Color2;
    public float HueFactor2;

    public string Color3;
    public float HueFactor3;

    public string Color4;
    public float HueFactor4;

    public string Color5;
    public float HueFactor5;

    public string Color6;
    public float HueFactor6;

    public string Color7;
    public float HueFactor7;

    /// <summary>
    /// The slots are separate fields rather than an array, so code that walks them must name each
    /// one. A block that leaves a pair unassigned gets null for the string, not "", and 0 for the
    /// factor. Every block in Dic sets all sixteen fields explicitly.
    /// </summary>
    public string Color8;
    public float HueFactor8;

    /// <summary>
    /// Single table shared by all callers and, being protected static, by subclasses. It starts
    /// empty and only Dic fills it. The default string comparer makes key lookups ordinal and
    /// case-sensitive, so Tem("hat_01") does not find "Hat_01".
    /// </summary>
    static protected System.Collections.Generic.Dictionary<string, ColorChangeTemplate> msData = new System.Collections.Generic.Dictionary<string, ColorChangeTemplate>();
    /// <summary>
    /// Guards the one-time fill. Dic sets it to true before adding anything. If an Add throws
    /// partway, later calls skip the fill and see only the records added before the exception.
    /// </summary>
    static protected bool msIsInit = false;

    /// <summary>
    /// Returns every record whose key, followed by ":", begins with the arguments, each followed by
    /// ":". Lis("Clothes_01") builds "Clothes_01:", which matches that one record. Lis("Clothes_1")
    /// builds "Clothes_1:", and "Clothes_10:" differs right after "Clothes_1", so none of
    /// Clothes_10 to Clothes_19 match and the list is empty. With no arguments the prefix is "" and
    /// all 110 records come back. The list is new on each call, but its elements are the stored
    /// objects.
    /// </summary>
    public static System.Collections.Generic.List<ColorChangeTemplate> Lis(params object[] keys)
    {
        // Forces the fill. Without it, a first call to Lis would scan an empty dictionary and
        // return an empty list.
        Dic();

        // Each argument's ToString() is followed by a colon, the last one included, so the prefix
        // always ends at a segment boundary. Arguments "A" and "B" give "A:B:". A null element
        // throws NullReferenceException at the ToString call.
        string sKeys = string.Empty;
        foreach (object keyElement in keys)
        {
            sKeys += keyElement.ToString() + ":";
        }

        // A fresh list per call. When nothing matches, the caller gets an empty list, never null.
        System.Collections.Generic.List<ColorChangeTemplate> lstRet = new System.Collections.Generic.List<ColorChangeTemplate>();
        // Walks every entry, so the cost grows with the size of the table. Results come out in the
        // dictionary's enumeration order.
        foreach (System.Collections.Generic.KeyValuePair<string, ColorChangeTemplate> pair in msData)
        {
            // Adding ":" to the stored key lets an exact key match: "Hat_01:" starts with
            // "Hat_01:". No key in this table contains a colon, so one argument matches at most
            // one record and two or more arguments match none. StartsWith(string) compares using
            // the current culture, unlike the ordinal dictionary lookup in Tem. Lis("Hat") returns
            // nothing, because "Hat_01:" does not start with "Hat:".
            if ((pair.Key.ToString() + ":").StartsWith(sKeys))
            {
                lstRet.Add(pair.Value);
            }
        }

        return lstRet;
    }

    /// <summary>
    /// Fills msData on the first call and returns it on every call, the first included. The result
    /// is the shared dictionary itself, so entries a caller adds or removes through it change what
    /// Lis and Tem see afterwards. Each block below builds one record and adds it. Dictionary.Add
    /// throws ArgumentException on a repeated key, so a duplicated key string stops the fill at
    /// that block.
    /// </summary>
    public static System.Collections.Generic.Dictionary<string, ColorChangeTemplate> Dic() 
    {
        // Only the first call enters this block; every later call goes straight to the return.
        if (!msIsInit)
        {
            // Set before any Add rather than after, which is why a failed fill is never retried
            // (see msIsInit).
            msIsInit = true;
            // One variable is reused for every record. Each block must start with a fresh new
            // ColorChangeTemplate, because the dictionary keeps a reference to the object, not a
            // copy of its fields.
            ColorChangeTemplate TemplateData;

            TemplateData = new ColorChangeTemplate();
			// First of 19 Clothes records, Clothes_01 to Clothes_19; there is no Clothes_20, so
			// Tem("Clothes_20") returns null. Here slots 3 and 5 hold "" with factor 0, and the
			// other six slots each have both a string and a factor.
			TemplateData.key = "Clothes_01";
			TemplateData.Color1 = "255,240,0,255";
			TemplateData.HueFactor1 = 0.75f;
			TemplateData.Color2 = "0,255,110,255";
			TemplateData.HueFactor2 = 0.75f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "0,108,255,255";
			TemplateData.HueFactor4 = 0.85f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "255,0,255,255";
			TemplateData.HueFactor6 = 0.85f;
			TemplateData.Color7 = "0,255,255,255";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "207,0,255,255";
			TemplateData.HueFactor8 = 0.9f;
            // Reads the key from the object just filled, so each key string is typed only once per
            // block. Tem("Clothes_01") and Lis("Clothes_01") both reach this object.
            msData.Add(TemplateData.key, TemplateData);
            
            // A new instance again. Reusing the previous one would overwrite Clothes_01's fields
            // through the reference already stored, and the next Add would store that same object
            // under a second key.
            TemplateData = new ColorChangeTemplate();
			// Slot 5 pairs an empty string with a factor of 1f. Slots 2 and 3 are empty with 0,
			// and slots 1, 4, 6, 7 and 8 carry both a string and a factor.
			TemplateData.key = "Clothes_02";
			TemplateData.Color1 = "255,230,0,255";
			TemplateData.HueFactor1 = 0.6f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "0,40,255,255";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "255,0,230,255";
			TemplateData.HueFactor6 = 0.95f;
			TemplateData.Color7 = "0,190,255,255";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "120,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Four filled slots: 1, 2, 5 and 6. Slot 3 is empty yet has factor 1f; slots 4, 7 and
			// 8 are empty with 0.
			TemplateData.key = "Clothes_03";
			TemplateData.Color1 = "255,230,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "72,255,138,255";
			TemplateData.HueFactor2 = 1f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "255,28,15,255";
			TemplateData.HueFactor5 = 0.85f;
			TemplateData.Color6 = "255,12,213,255";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Only slot 2 has a string. Slots 4, 7 and 8 still carry 0.9f against empty strings.
			TemplateData.key = "Clothes_04";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,116,255";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0.9f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0.9f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Slot 3 has a string with a factor of 0, the reverse of the empty-with-factor
			// pairing. Slots 4 and 7 are empty with non-zero factors.
			TemplateData.key = "Clothes_05";
			TemplateData.Color1 = "255,248,0,255";
			TemplateData.HueFactor1 = 0.6f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "255,85,0,255";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0.9f;
			TemplateData.Color5 = "255,0,47,255";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.85f;
			TemplateData.Color8 = "170,0,255,255";
			TemplateData.HueFactor8 = 0.85f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Strings only in slots 2, 7 and 8. All other slots are empty with 0.
			TemplateData.key = "Clothes_06";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,105,255";
			TemplateData.HueFactor2 = 0.85f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "0,211,255,255";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "100,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Only slot 1 is filled. Slots 2, 3, 5 and 6 hold 1f with empty strings.
			TemplateData.key = "Clothes_07";
			TemplateData.Color1 = "255,230,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 1f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// No strings at all, yet every factor is 1f. Contrast Hat_08, where strings and
			// factors are all empty or 0.
			TemplateData.key = "Clothes_08";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 1f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Slots 1 to 3 share 0.85f and slot 8 has 1f. The middle slots 4 to 7 are empty with
			// 0.
			TemplateData.key = "Clothes_09";
			TemplateData.Color1 = "255,230,0,255";
			TemplateData.HueFactor1 = 0.85f;
			TemplateData.Color2 = "0,255,40,255";
			TemplateData.HueFactor2 = 0.85f;
			TemplateData.Color3 = "255,120,0,255";
			TemplateData.HueFactor3 = 0.85f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "125,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Slot 7 is empty but has 0.85f. Filled slots are 1, 2 and 8.
			TemplateData.key = "Clothes_10";
			TemplateData.Color1 = "255,230,0,255";
			TemplateData.HueFactor1 = 0.8f;
			TemplateData.Color2 = "0,255,44,255";
			TemplateData.HueFactor2 = 1f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.85f;
			TemplateData.Color8 = "150,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Seven filled slots, 1 to 7. Slot 8 is the only empty one, with 0.
			TemplateData.key = "Clothes_11";
			TemplateData.Color1 = "255,220,0,255";
			TemplateData.HueFactor1 = 0.8f;
			TemplateData.Color2 = "0,255,44,255";
			TemplateData.HueFactor2 = 0.85f;
			TemplateData.Color3 = "255,63,0,255";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "0,76,255,255";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "255,0,21,255";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "255,0,237,255";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "0,223,255,255";
			TemplateData.HueFactor7 = 0.85f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Filled slots 1, 2, 4, 5 and 7. Slots 3, 6 and 8 are empty with 0.
			TemplateData.key = "Clothes_12";
			TemplateData.Color1 = "255,237,0,255";
			TemplateData.HueFactor1 = 0.85f;
			TemplateData.Color2 = "0,255,76,255";
			TemplateData.HueFactor2 = 0.85f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "0,97,255,255";
			TemplateData.HueFactor4 = 0.9f;
			TemplateData.Color5 = "255,0,90,255";
			TemplateData.HueFactor5 = 0.85f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "0,238,255,255";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Filled slots 1, 2, 3, 5, 6 and 8. Slots 4 and 7 are empty with 0.
			TemplateData.key = "Clothes_13";
			TemplateData.Color1 = "255,200,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "0,255,2,255";
			TemplateData.HueFactor2 = 0.75f;
			TemplateData.Color3 = "255,90,0,255";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "255,0,58,255";
			TemplateData.HueFactor5 = 0.95f;
			TemplateData.Color6 = "251,0,255,255";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "204,0,255,255";
			TemplateData.HueFactor8 = 0.85f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Filled slots 1, 2, 3, 5 and 6. Slots 4, 7 and 8 are empty with 0.
			TemplateData.key = "Clothes_14";
			TemplateData.Color1 = "251,240,0,255";
			TemplateData.HueFactor1 = 0.9f;
			TemplateData.Color2 = "178,255,0,255";
			TemplateData.HueFactor2 = 0.85f;
			TemplateData.Color3 = "255,111,0,255";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "255,37,72,255";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "255,40,255,255";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Every string is empty. Five factors are still set: 0.8f, 0.95f, 1f, 0.95f and 1f in
			// slots 1, 2, 4, 7 and 8.
			TemplateData.key = "Clothes_15";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0.8f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0.95f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.95f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// The only Clothes record with all eight strings filled. Every factor is 1f except
			// slot 1 at 0.9f.
			TemplateData.key = "Clothes_16";
			TemplateData.Color1 = "255,255,0,255";
			TemplateData.HueFactor1 = 0.9f;
			TemplateData.Color2 = "0,255,107,255";
			TemplateData.HueFactor2 = 1f;
			TemplateData.Color3 = "255,128,0,255";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "0,119,255,255";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "255,0,85,255";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "253,0,238,255";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "0,238,255,255";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "167,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// All slots filled except slot 3, which is empty with 0.
			TemplateData.key = "Clothes_17";
			TemplateData.Color1 = "255,237,0,255";
			TemplateData.HueFactor1 = 0.75f;
			TemplateData.Color2 = "0,255,76,255";
			TemplateData.HueFactor2 = 0.75f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "0,86,255,255";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "255,0,90,255";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "255,0,213,255";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "0,238,255,255";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "188,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Strings only in slots 4 and 8. Slots 2 and 7 hold 0.85f with empty strings.
			TemplateData.key = "Clothes_18";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0.85f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "0,63,255,255";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.85f;
			TemplateData.Color8 = "127,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Last Clothes record: slots 4 to 8 are filled, slots 1 to 3 empty with 0. The next
			// block starts the Hat records.
			TemplateData.key = "Clothes_19";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "0,119,255,255";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "255,0,71,255";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "255,0,249,255";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "0,238,255,255";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "154,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// First of 20 Hat records, Hat_01 to Hat_20. Only slots 5 and 8 have strings, while
			// slots 1, 4, 6 and 7 carry factors against empty strings. Lis("Hat") does not return
			// it, since "Hat_01:" does not start with "Hat:".
			TemplateData.key = "Hat_01";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0.65f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0.9f;
			TemplateData.Color5 = "     255,0,80,255";
			TemplateData.HueFactor5 = 0.8f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "    173,0,255,255";
			TemplateData.HueFactor8 = 0.9f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Filled slots 1, 4, 5 and 7. The empty slots 2, 3, 6 and 8 each have 0.9f.
			TemplateData.key = "Hat_02";
			TemplateData.Color1 = "255,224,0,255";
			TemplateData.HueFactor1 = 0.8f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0.9f;
			TemplateData.Color4 = "0,110,255,255";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "255,0,50,255";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "0,235,255,255";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0.9f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Filled slots 1, 2, 3 and 5. Slot 6 is empty with 1f.
			TemplateData.key = "Hat_03";
			TemplateData.Color1 = "255,218,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "10,255,0,255";
			TemplateData.HueFactor2 = 0.85f;
			TemplateData.Color3 = "255,110,0,255";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "255,0,50,255";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Same strings as Clothes_04, with only slot 2 filled. Slot 4 has 1f here instead of
			// 0.9f.
			TemplateData.key = "Hat_04";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,117,255";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0.9f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// No strings; slot 4 is 1f and slots 5 to 8 are 0.9f. Hat_07 and Hat_17 hold exactly
			// the same values, yet each is a separate object, so changing one through Tem leaves
			// the others untouched.
			TemplateData.key = "Hat_05";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0.9f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Only slot 2 is filled, at 0.95f. Every other slot except slot 1 has 0.9f with an
			// empty string.
			TemplateData.key = "Hat_06";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,103,255";
			TemplateData.HueFactor2 = 0.95f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0.9f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0.9f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0.9f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Field-for-field equal to Hat_05 and Hat_17.
			TemplateData.key = "Hat_07";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0.9f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Every string is empty and every factor is 0. Hat_18, Glass_08, Shoes_08 and
			// Collar_08 hold the same values.
			TemplateData.key = "Hat_08";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Only slot 2 is filled. Slots 1, 3, 6 and 7 carry factors with empty strings.
			TemplateData.key = "Hat_09";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0.85f;
			TemplateData.Color2 = "0,255,95,255";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0.9f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// No strings, every factor 1f, the same values as Clothes_08.
			TemplateData.key = "Hat_10";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 1f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// No strings. Factors are set in slots 2, 4, 7 and 8.
			TemplateData.key = "Hat_11";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// No strings. Slot 4, at 0.85f, is the only non-zero factor.
			TemplateData.key = "Hat_12";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0.85f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// No strings. Slots 1, 2, 3, 5 and 6 are 1f and slot 7 is 0.9f.
			TemplateData.key = "Hat_13";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 1f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Strings only in slots 1 and 3. Slots 2 and 5 hold 0.9f with empty strings.
			TemplateData.key = "Hat_14";
			TemplateData.Color1 = "255,221,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "255,101,0,255";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// No strings. Factors 0.8f, 0.85f, 0.9f and 0.9f sit in slots 2, 4, 7 and 8.
			TemplateData.key = "Hat_15";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0.8f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0.85f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0.9f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// No strings, every factor 0.9f.
			TemplateData.key = "Hat_16";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0.9f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0.9f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0.9f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0.9f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Field-for-field equal to Hat_05 and Hat_07.
			TemplateData.key = "Hat_17";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0.9f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// All empty and 0, like Hat_08.
			TemplateData.key = "Hat_18";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// No strings. Slot 1 holds 0.5f, the smallest non-zero factor in the table; Collar_02
			// uses the same value.
			TemplateData.key = "Hat_19";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0.5f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0.85f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0.9f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Last Hat record: slot 2 is filled, and slots 3, 4 and 5 hold 1f with empty strings.
			TemplateData.key = "Hat_20";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "61,255,0,255";
			TemplateData.HueFactor2 = 0.85f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// First of 20 Glass records, Glass_01 to Glass_20. No strings; factors of 1f in slots
			// 4, 5, 7 and 8, the same values as Shoes_19.
			TemplateData.key = "Glass_01";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// No strings. Like Glass_01, except slot 7 is 0.9f.
			TemplateData.key = "Glass_02";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Only slot 2 is filled. Slots 1, 3, 5, 6 and 7 have factors against empty strings.
			TemplateData.key = "Glass_03";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0.95f;
			TemplateData.Color2 = "0,255,110,255";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Glass_04";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,80,255";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0.9f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Slot 2 has a string but a factor of 0. Slots 4, 5, 7 and 8 have factors with empty
			// strings.
			TemplateData.key = "Glass_05";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,90,255";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Strings in slots 2 and 8. Slots 4 and 7 have factors with empty strings.
			TemplateData.key = "Glass_06";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,85,255";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "180,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Glass_07";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0.85f;
			TemplateData.Color2 = "0,255,105,255";
			TemplateData.HueFactor2 = 0.8f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// All empty and 0, like Hat_08.
			TemplateData.key = "Glass_08";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Only slot 8 is filled. Slots 1 to 4 and 7 carry factors against empty strings.
			TemplateData.key = "Glass_09";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0.9f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.85f;
			TemplateData.Color8 = "150,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Glass_10";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,70,255";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Glass_11";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,100,255";
			TemplateData.HueFactor2 = 1f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.95f;
			TemplateData.Color8 = "150,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Glass_12";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,125,255";
			TemplateData.HueFactor2 = 0.85f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0.85f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.85f;
			TemplateData.Color8 = "145,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// No strings. Factors of 1f sit in slots 1, 2, 3, 5 and 7.
			TemplateData.key = "Glass_13";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 1f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Glass_14";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.95f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Glass_15";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,105,255";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.95f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Glass_16";
			TemplateData.Color1 = "255,220,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "0,255,125,255";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Slot 2 is filled with factor 0, slot 8 is filled with 1f, and slots 4 to 7 carry
			// factors against empty strings.
			TemplateData.key = "Glass_17";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,95,255";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0.95f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "165,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Glass_18";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,100,255";
			TemplateData.HueFactor2 = 0.85f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.95f;
			TemplateData.Color8 = "180,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Slots 1 and 2 both have strings with factor 0; slot 8 is filled with 1f.
			TemplateData.key = "Glass_19";
			TemplateData.Color1 = "255,210,0,255";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,80,255";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.95f;
			TemplateData.Color8 = "180,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Last Glass record: strings in slots 1 and 2, and 1f on the empty slots 3, 5 and 6.
			TemplateData.key = "Glass_20";
			TemplateData.Color1 = "255,205,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "0,255,70,255";
			TemplateData.HueFactor2 = 0.8f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// First of 20 Shoes records, Shoes_01 to Shoes_20. Only slot 8 is filled.
			TemplateData.key = "Shoes_01";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.85f;
			TemplateData.Color8 = "160,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Shoes_02";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Strings in slots 1 and 2. Slots 3, 5, 6 and 7 have factors with empty strings.
			TemplateData.key = "Shoes_03";
			TemplateData.Color1 = "255,210,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "0,255,115,255";
			TemplateData.HueFactor2 = 0.95f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.95f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Shoes_04";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0.85f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Shoes_05";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0.85f;
			TemplateData.Color5 = "255,0,123,255";
			TemplateData.HueFactor5 = 0.8f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Shoes_06";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "155,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Strings in slots 1, 2, 3 and 8. Slots 4, 5 and 6 hold 1f with empty strings, and
			// slot 7 is 0.
			TemplateData.key = "Shoes_07";
			TemplateData.Color1 = "255,190,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "0,255,45,255";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "255,105,0,255";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "133,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// All empty and 0, like Hat_08.
			TemplateData.key = "Shoes_08";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Shoes_09";
			TemplateData.Color1 = "255,180,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "0,255,75,255";
			TemplateData.HueFactor2 = 0.85f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Shoes_10";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,52,255";
			TemplateData.HueFactor2 = 0.85f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "170,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Strings in slots 2 and 8. Unlike Shoes_10, slot 7 here is 0.
			TemplateData.key = "Shoes_11";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,42,255";
			TemplateData.HueFactor2 = 0.85f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "170,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Shoes_12";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0.9f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Shoes_13";
			TemplateData.Color1 = "255,215,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "0,255,60,255";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Shoes_14";
			TemplateData.Color1 = "255,220,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Shoes_15";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Slot 2 has a string with factor 0. Slot 1 is filled with 1f.
			TemplateData.key = "Shoes_16";
			TemplateData.Color1 = "255,210,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "0,255,50,255";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.85f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Shoes_17";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "160,0,255,255";
			TemplateData.HueFactor8 = 0.9f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Strings in slots 2, 4 and 8. Slot 7 is empty with 1f.
			TemplateData.key = "Shoes_18";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,90,255";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "0,104,255,255";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "155,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Same values as Glass_01: no strings and 1f in slots 4, 5, 7 and 8.
			TemplateData.key = "Shoes_19";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Last Shoes record: only slot 1 is filled, with 1f on the empty slots 3, 5 and 6.
			TemplateData.key = "Shoes_20";
			TemplateData.Color1 = "255,200,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// First of 20 Collar records, Collar_01 to Collar_20. Strings in slots 2 and 8, both
			// at 0.9f.
			TemplateData.key = "Collar_01";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,75,255";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "170,0,255,255";
			TemplateData.HueFactor8 = 0.9f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Only slot 8 is filled. Slot 1 holds 0.5f and slots 3 to 7 hold 1f, all with empty
			// strings.
			TemplateData.key = "Collar_02";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0.5f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "150,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Collar_03";
			TemplateData.Color1 = "255,210,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "0,255,110,255";
			TemplateData.HueFactor2 = 0.85f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.95f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Collar_04";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Collar_05";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "180,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Collar_06";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,100,255";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "140,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// No strings. Only slots 3 and 5 have non-zero factors.
			TemplateData.key = "Collar_07";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0.9f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// All empty and 0, like Hat_08.
			TemplateData.key = "Collar_08";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// No strings. Slot 1, at 1f, is the only non-zero factor.
			TemplateData.key = "Collar_09";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// No strings. Factors of 1f in slots 6 and 8 only.
			TemplateData.key = "Collar_10";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Collar_11";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0.85f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "155,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Collar_12";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0.95f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.95f;
			TemplateData.Color8 = "160,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Collar_13";
			TemplateData.Color1 = "255,220,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "0,255,105,255";
			TemplateData.HueFactor2 = 0.95f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Collar_14";
			TemplateData.Color1 = "255,230,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Collar_15";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "162,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Collar_16";
			TemplateData.Color1 = "255,215,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "0,255,60,255";
			TemplateData.HueFactor2 = 0.85f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Collar_17";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "150,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Collar_18";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,80,255";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.95f;
			TemplateData.Color8 = "155,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Strings in slots 1, 2 and 8. Every factor is 1f except slot 4, which is 0.
			TemplateData.key = "Collar_19";
			TemplateData.Color1 = "255,175,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "0,255,70,255";
			TemplateData.HueFactor2 = 1f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "155,0,255,255";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Last Collar record: strings in slots 1 and 2, and 1f on the empty slots 3, 5 and 6.
			TemplateData.key = "Collar_20";
			TemplateData.Color1 = "255,210,0,255";
			TemplateData.HueFactor1 = 1f;
			TemplateData.Color2 = "0,255,80,255";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// First of 11 Dress records, Dress_02 to Dress_12. No Dress_01 key exists, so
			// Tem("Dress_01") returns null and Lis("Dress_01") returns an empty list.
			TemplateData.key = "Dress_02";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,100,255";
			TemplateData.HueFactor2 = 0.85f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 1f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Strings in slots 4 and 6. Slots 5, 7 and 8 carry factors with empty strings.
			TemplateData.key = "Dress_03";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "0,100,255,255";
			TemplateData.HueFactor4 = 0.9f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.85f;
			TemplateData.Color6 = "255,0,194,255";
			TemplateData.HueFactor6 = 0.8f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0.9f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Dress_04";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,111,255";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0.85f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "255,0,194,255";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "0,255,255,255";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// No strings. Slot 4, at 1f, is the only non-zero factor.
			TemplateData.key = "Dress_05";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Dress_06";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,100,255";
			TemplateData.HueFactor2 = 1f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "255,0,255,255";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 1f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Dress_07";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0.9f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.8f;
			TemplateData.Color8 = "180,0,255,255";
			TemplateData.HueFactor8 = 0.9f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Strings in slots 2, 3 and 7. Slots 4 and 8 hold 1f with empty strings.
			TemplateData.key = "Dress_08";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "0,255,100,255";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "255,110,0,255";
			TemplateData.HueFactor3 = 1f;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 1f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "0,255,255,255";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Strings in slots 1, 2, 4 and 7. Slots 5, 6 and 8 carry factors with empty strings,
			// and slot 3 is 0.
			TemplateData.key = "Dress_09";
			TemplateData.Color1 = "255,255,0,255";
			TemplateData.HueFactor1 = 0.8f;
			TemplateData.Color2 = "0,255,105,255";
			TemplateData.HueFactor2 = 0.8f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "0,96,255,255";
			TemplateData.HueFactor4 = 0.9f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.85f;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "0,245,255,255";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Dress_10";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0.9f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0.9f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 0.9f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			TemplateData.key = "Dress_11";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0.9f;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0.9f;
			TemplateData.Color6 = "255,0,230,255";
			TemplateData.HueFactor6 = 1f;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            msData.Add(TemplateData.key, TemplateData);
            
            TemplateData = new ColorChangeTemplate();
			// Final block: no strings, with factors in slots 2, 7 and 8.
			TemplateData.key = "Dress_12";
			TemplateData.Color1 = "";
			TemplateData.HueFactor1 = 0;
			TemplateData.Color2 = "";
			TemplateData.HueFactor2 = 0.9f;
			TemplateData.Color3 = "";
			TemplateData.HueFactor3 = 0;
			TemplateData.Color4 = "";
			TemplateData.HueFactor4 = 0;
			TemplateData.Color5 = "";
			TemplateData.HueFactor5 = 0;
			TemplateData.Color6 = "";
			TemplateData.HueFactor6 = 0;
			TemplateData.Color7 = "";
			TemplateData.HueFactor7 = 0.9f;
			TemplateData.Color8 = "";
			TemplateData.HueFactor8 = 1f;
            // Last Add. The table now holds 110 records: 19 Clothes, 20 each of Hat, Glass, Shoes
            // and Collar, and 11 Dress.
            msData.Add(TemplateData.key, TemplateData);
        }
        // Returned on every call. After the first call this is the only statement that runs.
        return msData;
    }

    /// <summary>
    /// Looks up one record by an exact key built from the arguments, joined with ":" and no
    /// trailing colon. Tem("Shoes_07") looks up "Shoes_07" and returns that record. Tem("Shoes",
    /// "07") looks up "Shoes:07", which no key equals, so it returns null. The comparison is the
    /// dictionary's ordinal one, and no prefix matching takes place.
    /// </summary>
    public static ColorChangeTemplate Tem(params object[] keys) 
    {
        // Fills the table first, so a lookup made before any other call still finds the records.
        Dic();

        // The first argument seeds the builder. With no arguments, keys[0] throws
        // IndexOutOfRangeException, and a null element throws when ToString is called on it.
        System.Text.StringBuilder sbKeys = new System.Text.StringBuilder(keys[0].ToString());
        // With a single argument the loop is skipped and the key is that argument's text alone.
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                // The separator goes only before each later argument, so "a", "b", "c" give
                // "a:b:c". Lis builds the same text with an extra trailing colon.
                sbKeys.Append(":").Append(keys[i].ToString());
            }
        }

        ColorChangeTemplate TemplateData;
        // TryGetValue reports a miss through its return value instead of the KeyNotFoundException
        // the indexer would throw.
        if (msData.TryGetValue(sbKeys.ToString(), out TemplateData))
        {
            // The stored object itself. Assigning its public fields changes the record for every
            // later Tem, Lis or Dic caller.
            return TemplateData;
        }

        // A miss yields null rather than an exception or an empty record, so callers must check
        // before reading fields.
        return null;
    }
}
