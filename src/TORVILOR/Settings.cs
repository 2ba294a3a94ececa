using UnityEngine;

namespace TORVILOR
{
    /// <summary>
    /// Static access to one settings asset of type TAsset, loaded from Resources the first time it
    /// is asked for (path = the asset type's name). TReader is the reader class deriving from this.
    /// </summary>
    public class IScriptableObjectReader<TReader, TAsset> where TAsset : UnityEngine.ScriptableObject
    {
        private static TAsset msAsset;

        public static TAsset ScriptableObject
        {
            get
            {
                if (msAsset == null)
                {
                    msAsset = Resources.Load<TAsset>(typeof(TAsset).Name);
                }
                return msAsset;
            }
        }
    }

    public class SettingReader : IScriptableObjectReader<SettingReader, SettingAsset>
    {
    }

    /// <summary>
    /// Game settings: the language of texts and voices. The review build sets it to Chinese at
    /// start; otherwise it is English.
    /// </summary>
    public class SettingAsset : UnityEngine.ScriptableObject
    {
        public SystemLanguage Language = SystemLanguage.English;
    }
}
