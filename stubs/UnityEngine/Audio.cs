// Stand-in for the Unity engine (UnityEngine): the audio listener's volume and silent audio clips.
namespace UnityEngine
{
    public sealed class AudioListener : Behaviour
    {
        private static float s_Volume = 1f;

        static AudioListener()
        {
            Host.Resetting += () => s_Volume = 1f;
        }

        public static float volume { get { return s_Volume; } set { s_Volume = value; } }
    }

    public sealed class AudioClip : Object
    {
        internal AudioClip()
        {
        }

        public float length { get { return 0f; } }
    }
}
