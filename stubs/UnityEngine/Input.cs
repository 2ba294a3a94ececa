// Stand-in for the Unity engine (UnityEngine): a fixed 1024x768 screen and an input with no keys, mouse or touches.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
    }

    public enum KeyCode
    {
        A = 97,
        B = 98
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Vector3.zero; } }

        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return false;
        }
    }
}
