// Stand-in for the Unity engine (UnityEngine): Debug (to the console and Host.Log), Application,
// WWW's URL escaping and the small enums around them.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        private static void Write(string prefix, object message)
        {
            string text = prefix + (message == null ? "Null" : message.ToString());
            Console.WriteLine(text);
            Host.Log.Add(text);
        }

        public static void Log(object message)
        {
            Write(string.Empty, message);
        }

        public static void LogError(object message)
        {
            // Unity logs the text unprefixed, while this stub adds "[Error] " (and "[Warning] "
            // below).
            Write("[Error] ", message);
        }

        public static void LogWarning(object message)
        {
            Write("[Warning] ", message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write(string.Empty, string.Format(format, args));
        }

        /// <summary>
        /// This stub draws nothing, while Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
        {
        }
    }

    public enum UserAuthorization
    {
        WebCam = 1
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10
    }

    public class Application
    {
        public static string persistentDataPath
        {
            get { return Host.PersistentDataPath; }
        }

        public static bool isPlaying
        {
            // This stub always returns true, while Unity gives false in the editor outside Play
            // mode.
            get { return true; }
        }

        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
        {
            return new AsyncOperation(true);
        }

        // No camera here.
        public static bool HasUserAuthorization(UserAuthorization mode)
        {
            return false;
        }
    }

    public sealed class WWW
    {
        public static string EscapeURL(string s)
        {
            return s == null ? null : Uri.EscapeDataString(s).Replace("%20", "+");
        }

        public static string UnEscapeURL(string s)
        {
            return s == null ? null : Uri.UnescapeDataString(s.Replace('+', ' '));
        }
    }

    public class ScriptableObject : Object
    {
    }

    public sealed class HideInInspector : Attribute
    {
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute
    {
        /// <summary>
        /// Unity stores this text, but the stub drops it, as the tooltip and range constructors
        /// below do.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    public class TooltipAttribute : PropertyAttribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    public sealed class RangeAttribute : PropertyAttribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_Type0;
        internal readonly Type m_Type1;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }

        public RequireComponent(Type requiredComponent, Type requiredComponent2)
        {
            m_Type0 = requiredComponent;
            m_Type1 = requiredComponent2;
        }
    }

    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
