/*
 * Holds a fixed table of thirty entries, keyed Diamond_01 to Diamond_30, and serves lookups into
 * it. Each entry carries twenty strings of six numbers. Dic fills the shared static dictionary on
 * its first call and returns it on every call. Lis and Tem both call Dic first, so either can
 * safely be the first entry point. Tem joins its arguments with ':' and looks the result up
 * exactly, giving one entry or null. Lis treats its arguments as leading ':'-separated segments
 * and returns every entry whose key begins with them, always as the stored instances themselves.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using System;
/// <summary>
/// Each instance is one table row: key names it and finger01 to finger20 hold its number strings.
/// Instances handed out by Dic, Lis and Tem are the ones kept in msData, so writing to a field
/// edits the table for every later caller. Build a new instance when a private variant is needed.
/// </summary>
public class RandomDiamondTemplate
{
	/// <summary>
	/// The shared table from key to entry, filled once by Dic. Being static, it lives for the whole
	/// run and is seen by every caller; being protected, subclasses see it as well. String keys
	/// compare with the default ordinal, case-sensitive comparer, so 'diamond_01' finds nothing.
	/// </summary>
	protected static Dictionary<string, RandomDiamondTemplate> msData = new Dictionary<string, RandomDiamondTemplate> ();
	/// <summary>
	/// Guards the one-time fill in Dic. It turns true at the start of the first Dic call and
	/// nothing here sets it back, so the thirty entries are added once per run.
	/// </summary>
	protected static bool msIsInit = false;
	/// <summary>
	/// The name under which Dic stores the entry, e.g. 'Diamond_07'. Tem must be given this exact
	/// text, while Lis matches it as a whole ':'-separated segment. An instance made with new and
	/// never given a key keeps null here, and Dictionary.Add throws ArgumentNullException for a
	/// null key.
	/// </summary>
	public string key;
	/// <summary>
	/// As set in Dic, each such string holds two groups of three numbers split by '*', with '+'
	/// between the numbers in a group. The trailing comment lists the same six numbers separated by
	/// spaces.
	/// </summary>
	public string finger01; // -0.0044 -0.0321   0.0373  42.777    45.711   162.625
	/// <summary>
	/// Same string in every entry. Dic keeps the four decimals the comment shows, e.g. 60.5056 and
	/// 169.0472.
	/// </summary>
	public string finger02; //  0.0078 -0.0175   0.0352  14.124   60.5056 169.0472
	/// <summary>
	/// The last number is negative, so the string ends in '+-178.62'. Same string in every entry.
	/// </summary>
	public string finger03; //  0.0178  -0.036   0.0114   40.25     93.35   -178.62
	/// <summary>
	/// Values sit close to finger03's: 0.0194 against 0.0178 first, 40.251 against 40.25, and
	/// -178.576 against -178.62 last. Same string in every entry.
	/// </summary>
	public string finger04; //  0.0194 -0.0342   0.0116  40.251     93.35 -178.576
	/// <summary>
	/// Only the second number is negative. Same string in every entry, and Dic keeps 16.5354,
	/// 65.6105 and 170.9362 unrounded.
	/// </summary>
	public string finger05; //  0.0261 -0.0203   0.0127 16.5354   65.6105 170.9362
	/// <summary>
	/// First field whose third number is negative (-0.0195). finger06 through finger15 all have a
	/// negative third number; the other fields have a positive one.
	/// </summary>
	public string finger06; //  0.0162 -0.0382  -0.0195 40.1237    82.516   176.832
	/// <summary>
	/// The comment's 177.1430 is written 177.143 in Dic, and the dropped trailing zero leaves the
	/// value unchanged. Same string in every entry.
	/// </summary>
	public string finger07; //  0.0208 -0.0325  -0.0185 30.6697   82.8557 177.1430
	/// <summary>
	/// The third number is -0.0185, the same as finger07's. Same string in every entry.
	/// </summary>
	public string finger08; //  0.0265 -0.0202  -0.0185 18.3152   81.3218 176.7959
	/// <summary>
	/// The first, second, third and sixth numbers are negative, so the string begins with '-' and
	/// has three '+-' joins.
	/// </summary>
	public string finger09; // -0.0026 -0.0321  -0.0401  48.853   106.702 -172.595
	/// <summary>
	/// The comment's 17.8790 and -174.790 appear in Dic as 17.879 and -174.79.
	/// </summary>
	public string finger10; //  0.0089 -0.0144   -0.041 17.8790  103.870 -174.790
	/// <summary>
	/// The comment's 38.600 and 108.3300 appear in Dic as 38.6 and 108.33. Same string in every
	/// entry.
	/// </summary>
	public string finger11; // -0.0003 -0.0297  -0.0406   38.600 108.3300-172.435
	/// <summary>
	/// The one field whose value changes between entries. Its last number runs from -166.768 in
	/// Diamond_01 to -166.797 in Diamond_30, and the comment's -166.769 is the value set for
	/// Diamond_02.
	/// </summary>
	public string finger12; //  0.0092 -0.0129  -0.0414  12.2928  128.670   -166.769
	/// <summary>
	/// The third number is written -0.02 in both the comment and the string. Same string in every
	/// entry.
	/// </summary>
	public string finger13; //  0.0157 -0.0389    -0.02   38.866   112.220   -171.49
	/// <summary>
	/// The third and sixth numbers, -0.0229 and -172.24, are negative. Same string in every entry.
	/// </summary>
	public string finger14; //  0.0207 -0.0309  -0.0229   30.029   110.848 -172.240
	/// <summary>
	/// Last field of the run with a negative third number (-0.0213). Same string in every entry.
	/// </summary>
	public string finger15; //  0.0262 -0.0207  -0.0213   17.058   111.023  -171.543
	/// <summary>
	/// The comment's 93.350000 and -178.690 appear in Dic as 93.35 and -178.69. Same string in
	/// every entry.
	/// </summary>
	public string finger16; //  0.0154 -0.0389    0.011   40.250 93.350000  -178.690
	/// <summary>
	/// The last number is positive: 169.787, which the comment writes as 169.7870. The comment also
	/// writes 63.8 as 63.800000.
	/// </summary>
	public string finger17; //  0.0176 -0.0364   0.0116   38.310 63.800000  169.7870
	/// <summary>
	/// The comment's -178.670 appears in Dic as -178.67. The fourth number, 19.17, matches in both.
	/// </summary>
	public string finger18; //  0.0246 -0.0259   0.0116   19.170 93.270000  -178.670
	/// <summary>
	/// Shares finger09's first number, -0.0026, but its third and sixth numbers are positive. The
	/// comment's 83.3960 and 177.2300 appear in Dic as 83.396 and 177.23.
	/// </summary>
	public string finger19; // -0.0026 -0.0323   0.0348   50.498   83.3960   177.2300
	/// <summary>
	/// Close to finger02: 14.124 repeats exactly, 60.506 stands against 60.5056, and 168.769
	/// against 169.0472. The comment's 0.0170, 60.5060 and 168.7690 appear in Dic without trailing
	/// zeros.
	/// </summary>
	public string finger20; //  0.0082 -0.0170   0.0350   14.124 60.5060 168.7690

	/// <summary>
	/// Returns every stored entry whose key, read as ':'-separated segments, begins with the given
	/// keys in order. It never returns null; no match gives an empty list. With no arguments the
	/// prefix is empty and all thirty entries come back. The stored keys contain no ':', so one
	/// argument yields at most one entry and two or more yield none. A null argument, or a null
	/// array passed in place of the params, throws NullReferenceException when the loop reaches it.
	/// </summary>
	public static List<RandomDiamondTemplate> Lis (params object [] keys )
	{ 
		// Makes sure the table is filled before it is scanned. On later calls this only returns
		// the existing dictionary, and the result is discarded because msData is read directly
		// below.
		Dic ();
		// Starts empty so that, when no keys are given, every stored key passes the StartsWith
		// test below.
		string tKey = string.Empty;
		foreach (object tObj in keys) {
			// Each key is followed by ':' rather than joined by it, so the prefix always ends at a
			// segment boundary. Example: Lis("Diamond_01") builds 'Diamond_01:' and Lis("Diamond",
			// 1) builds 'Diamond:1:'. Numbers and other objects go through their own ToString, so
			// Lis(1) gives '1:'.
			tKey=tKey+tObj.ToString()+":";
		}
		// A new list on each call, so the caller may add to or remove from it without touching
		// msData. The entries inside it are still the shared ones.
		List<RandomDiamondTemplate> tList = new List<RandomDiamondTemplate> ();
		// Scans the whole table, so the cost grows with its size. Results follow the dictionary's
		// enumeration order.
		foreach (KeyValuePair<string,RandomDiamondTemplate>tPair in msData) {
			// Appending ':' to the stored key lets it match a prefix that ends in ':'. Example:
			// 'Diamond_01' becomes 'Diamond_01:', which starts with 'Diamond_01:' and so matches.
			// The prefix 'Diamond_0:' fails, because its tenth character is ':' where the key has
			// '1', so part of a segment never matches. StartsWith with a string argument uses the
			// current culture's comparison.
			if ((tPair.Key.ToString()+":").StartsWith(tKey)) {
				// Adds the stored instance itself, not a copy, so field writes through the list
				// reach msData.
				tList.Add(tPair.Value);
			}
		}
		// Empty when nothing matched; never null.
		return tList;
	}

	/// <summary>
	/// Fills msData on the first call and returns the same dictionary object on that call and every
	/// later one. The fill builds one entry per block: a fresh instance, its key, its twenty
	/// strings, then an Add under that key. Callers get the live table, so adding or removing
	/// through the result changes what Lis and Tem see.
	/// </summary>
	public static Dictionary<string, RandomDiamondTemplate> Dic ()
	{
		// Without this check, a second call would Add 'Diamond_01' again, and Dictionary.Add
		// throws ArgumentException on a duplicate key.
		if(!msIsInit)	{
		// Set before any entry is added, so a second call never repeats the fill, even if the
		// first one stopped partway through on an exception.
		msIsInit=true;

	// One variable is reused for every entry, but it is pointed at a new instance before each
	// block. Filling the same instance again would leave every key mapped to one object holding
	// the last block's values.
	RandomDiamondTemplate tXmlArray = new RandomDiamondTemplate ();
 
		// Keys carry a two-digit, zero-padded number, so Tem("Diamond_1") finds nothing and only
		// Tem("Diamond_01") finds this entry.
		tXmlArray.key="Diamond_01";
        // A negative number keeps its '-', which gives '+-' after a separator. Here the groups are
        // -0.0044, -0.0321, 0.0373 before '*' and 42.777, 45.711, 162.625 after it. Numbers use
        // '.' as the decimal mark.
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // This is the string that changes from entry to entry. For entry n, its last number is
        // -166.768 - 0.001 × (n - 1), so Diamond_01 has -166.768 and Diamond_10 has -166.768 -
        // 0.009 = -166.777.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.768";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		// Stores the instance under its own key field, so the key passed to Add and the key later
		// read from the object agree.
		msData.Add ( tXmlArray.key , tXmlArray );

		// A fresh instance for the next entry; the one just added stays in msData.
		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_02";
        // Diamond_02's twenty strings repeat those of Diamond_01, apart from the last number of
        // finger12.
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 2: -166.768 - 0.001 = -166.769.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.769";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_03";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 3: -166.768 - 0.002 = -166.770; Dic writes the trailing zero, which leaves the value
        // unchanged.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.770";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_04";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 4: -166.768 - 0.003 = -166.771.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.771";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_05";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 5: -166.768 - 0.004 = -166.772.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.772";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_06";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 6: -166.768 - 0.005 = -166.773.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.773";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_07";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 7: -166.768 - 0.006 = -166.774.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.774";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_08";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 8: -166.768 - 0.007 = -166.775.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.775";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_09";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 9: -166.768 - 0.008 = -166.776.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.776";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_10";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 10: -166.768 - 0.009 = -166.777.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.777";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_11";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 11: -166.768 - 0.010 = -166.778.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.778";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_12";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 12: -166.768 - 0.011 = -166.779.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.779";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_13";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 13: -166.768 - 0.012 = -166.780.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.780";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_14";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 14: -166.768 - 0.013 = -166.781.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.781";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_15";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 15: -166.768 - 0.014 = -166.782, halfway through the run.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.782";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_16";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 16: -166.768 - 0.015 = -166.783.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.783";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_17";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 17: -166.768 - 0.016 = -166.784.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.784";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_18";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 18: -166.768 - 0.017 = -166.785.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.785";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_19";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 19: -166.768 - 0.018 = -166.786.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.786";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_20";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 20: -166.768 - 0.019 = -166.787.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.787";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_21";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 21: -166.768 - 0.020 = -166.788.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.788";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_22";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 22: -166.768 - 0.021 = -166.789.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.789";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_23";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 23: -166.768 - 0.022 = -166.790.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.790";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_24";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 24: -166.768 - 0.023 = -166.791.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.791";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_25";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 25: -166.768 - 0.024 = -166.792.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.792";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_26";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 26: -166.768 - 0.025 = -166.793.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.793";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_27";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 27: -166.768 - 0.026 = -166.794.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.794";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_28";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 28: -166.768 - 0.027 = -166.795.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.795";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		tXmlArray.key="Diamond_29";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 29: -166.768 - 0.028 = -166.796.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.796";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		msData.Add ( tXmlArray.key , tXmlArray );

		tXmlArray = new RandomDiamondTemplate ();
 
		// The last key; Lis with no arguments returns this entry along with the other twenty-nine.
		tXmlArray.key="Diamond_30";
        tXmlArray.finger01="-0.0044+-0.0321+0.0373*42.777+45.711+162.625";
        tXmlArray.finger02="0.0078+-0.0175+0.0352*14.124+60.5056+169.0472";
        tXmlArray.finger03="0.0178+-0.036+0.0114*40.25+93.35+-178.62";
        tXmlArray.finger04="0.0194+-0.0342+0.0116*40.251+93.35+-178.576";
        tXmlArray.finger05="0.0261+-0.0203+0.0127*16.5354+65.6105+170.9362";
        tXmlArray.finger06="0.0162+-0.0382+-0.0195*40.1237+82.516+176.832";
        tXmlArray.finger07="0.0208+-0.0325+-0.0185*30.6697+82.8557+177.143";
        tXmlArray.finger08="0.0265+-0.0202+-0.0185*18.3152+81.3218+176.7959";
        tXmlArray.finger09="-0.0026+-0.0321+-0.0401*48.853+106.702+-172.595";
        tXmlArray.finger10="0.0089+-0.0144+-0.041*17.879+103.87+-174.79";
        tXmlArray.finger11="-0.0003+-0.0297+-0.0406*38.6+108.33+-172.435";
        // n = 30: -166.768 - 0.029 = -166.797, the most negative value in the run.
        tXmlArray.finger12="0.0092+-0.0129+-0.0414*12.2928+128.67+-166.797";
        tXmlArray.finger13="0.0157+-0.0389+-0.02*38.866+112.22+-171.49";
        tXmlArray.finger14="0.0207+-0.0309+-0.0229*30.029+110.848+-172.24";
        tXmlArray.finger15="0.0262+-0.0207+-0.0213*17.058+111.023+-171.543";
        tXmlArray.finger16="0.0154+-0.0389+0.011*40.25+93.35+-178.69";
        tXmlArray.finger17="0.0176+-0.0364+0.0116*38.31+63.8+169.787";
        tXmlArray.finger18="0.0246+-0.0259+0.0116*19.17+93.27+-178.67";
        tXmlArray.finger19="-0.0026+-0.0323+0.0348*50.498+83.396+177.23";
        tXmlArray.finger20="0.0082+-0.017+0.035*14.124+60.506+168.769";
 
		// The last of the thirty Add calls. After it msData holds Diamond_01 to Diamond_30, and
		// nothing here adds to it again.
		msData.Add ( tXmlArray.key , tXmlArray );

		} return msData ;
	}



	/// <summary>
	/// Joins the given keys with ':' and returns the entry stored under exactly that text, or null
	/// when there is none. Unlike Lis, there is no trailing ':' and no prefix match, so
	/// Tem("Diamond_05") gives one entry while Tem("Diamond") gives null. At least one key is
	/// needed: Tem() throws IndexOutOfRangeException at keys[0], and a null element throws
	/// NullReferenceException.
	/// </summary>
	public static RandomDiamondTemplate Tem (params object[] keys )
	{
				// Fills the table on first use; after that, Tem reads msData directly.
				Dic ();
				// Seeds the builder with the first key's text. Example: Tem("Diamond", 5) starts
				// with 'Diamond'.
				StringBuilder tbuilder = new StringBuilder(keys [0].ToString());
				// Only keys after the first need a ':' in front of them; with one key, the text
				// stays as it is.
				if (keys.Length > 1)
						for (int i= 1; i<keys.Length; i++) {
								// Continuing the example, this appends ':5' and gives 'Diamond:5',
								// which no stored key equals.
								tbuilder.Append (":").Append (keys [i].ToString());
						}
				RandomDiamondTemplate tTem  ;
				// An exact, case-sensitive match on the whole joined text. TryGetValue avoids the
				// KeyNotFoundException that the indexer would throw for a missing key.
				if (msData.TryGetValue (tbuilder.ToString (), out tTem))
					return tTem;
				// A missing key gives null, so callers must check the result before reading its
				// fields.
				return null;
	}
}
