/*
 * Holds a fixed in-code table of records, each with a key, an icon string and a count of free
 * uses. The table is built into a static dictionary the first time Dic, Lis or Tem runs. Tem joins
 * its arguments with ':' into one key and returns the exact match or null. Lis returns every
 * record whose key plus ':' begins with the joined arguments, each followed by ':'. Returned
 * objects are the stored instances, so changes to them show in every later lookup.
 */
using System;
using System.Collections.Generic;

public class VideoGetFreeTemplate
{
	public  string key;
    public  string Icon;
	
	public int GetfreeTimes;
    
    protected static Dictionary<string, VideoGetFreeTemplate> msData = new Dictionary<string, VideoGetFreeTemplate>();

    /// <summary>
    /// Set before the table is filled, so later calls skip the fill; Dictionary.Add would throw on
    /// a repeated key.
    /// </summary>
    protected static bool msIsInit = false;
    
    public static List<VideoGetFreeTemplate> Lis(params object[] keys)
    {
        Dic();
        string tmpKey = string.Empty;
        foreach (object key in keys)
        {
            // Example: Lis("P007") builds "P007:", which matches key "P007" but not "P0070"; with
            // no arguments the prefix is empty and every record is returned.
            tmpKey += key.ToString()+":";
        }

        List<VideoGetFreeTemplate> datas = new List<VideoGetFreeTemplate>();
        
        foreach(var v in msData)
        {
            if((v.Key.ToString()+":").StartsWith(tmpKey))
            {
                datas.Add(v.Value);
            }
        }

        return datas;
    }

    public static Dictionary<string, VideoGetFreeTemplate> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;
			
			VideoGetFreeTemplate data = new VideoGetFreeTemplate ();
          
           	data.key="P007";
           	data.Icon="";
           	data.GetfreeTimes=15;
            msData.Add(data.key,data);
			
			VideoGetFreeTemplate data1 = new VideoGetFreeTemplate ();
          
           	data1.key="P002";
           	data1.Icon="";
           	data1.GetfreeTimes=15;
            msData.Add(data1.key,data1);
			
			VideoGetFreeTemplate data2 = new VideoGetFreeTemplate ();
          
           	data2.key="P008";
           	data2.Icon="";
           	data2.GetfreeTimes=15;
            msData.Add(data2.key,data2);

			VideoGetFreeTemplate data3 = new VideoGetFreeTemplate ();
			
			data3.key="MaleRole02";
			data3.Icon="";
			data3.GetfreeTimes=1;
			msData.Add(data3.key,data3);

			VideoGetFreeTemplate data4 = new VideoGetFreeTemplate ();
			
			data4.key="MaleRole03";
			data4.Icon="";
			data4.GetfreeTimes=1;
			msData.Add(data4.key,data4);

			VideoGetFreeTemplate data5 = new VideoGetFreeTemplate ();
			
			data5.key="MaleRole04";
			data5.Icon="";
			data5.GetfreeTimes=1;
			msData.Add(data5.key,data5);


        }
        return msData;
    }

    public static VideoGetFreeTemplate Tem(params object[] keys)
    {
        Dic();

        // Needs at least one key, since keys[0] throws IndexOutOfRangeException on an empty array;
        // for example, Tem("A", 2) looks up "A:2".
        System.Text.StringBuilder builder = new System.Text.StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; ++i)
                builder.Append(":").Append(keys[i].ToString());
        }


        VideoGetFreeTemplate ret;
        if (msData.TryGetValue(builder.ToString(), out ret))
        {
            return ret;
        }
        return null;
    }
}
