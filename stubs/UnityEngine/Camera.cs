// Stand-in for the Unity engine (UnityEngine): Camera, with a plain orthographic mapping between screen and world
// (Unity's default orthographic size 5 on the 1024x768 Screen, centred on the camera's position; rotation ignored).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private const float OrthographicSize = 5f;

        public float nearClipPlane { get; set; } = 0.3f;

        // The first enabled Camera on an active object tagged "MainCamera" in the loaded scenes.
        public static Camera main
        {
            get
            {
                IEnumerable<GameObject> objects = Host.Objects;
                foreach (GameObject go in objects)
                {
                    if (!go.activeInHierarchy || go.tag != "MainCamera")
                    {
                        continue;
                    }
                    foreach (Camera cam in go.GetComponents<Camera>())
                    {
                        if (cam.enabled)
                        {
                            return cam;
                        }
                    }
                }
                return null;
            }
        }

        private static float PixelsPerUnit
        {
            get { return Screen.height / (2f * OrthographicSize); }
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(pos.x, pos.y, nearClipPlane)), transform.forward);
        }

        public Ray ViewportPointToRay(Vector3 pos)
        {
            return ScreenPointToRay(new Vector3(pos.x * Screen.width, pos.y * Screen.height, pos.z));
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        // position.z is the distance in front of the camera (along world +z).
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(
                c.x + (position.x - Screen.width * 0.5f) / PixelsPerUnit,
                c.y + (position.y - Screen.height * 0.5f) / PixelsPerUnit,
                c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(
                (position.x - c.x) * PixelsPerUnit + Screen.width * 0.5f,
                (position.y - c.y) * PixelsPerUnit + Screen.height * 0.5f,
                position.z - c.z);
        }

        public void RenderWithShader(Shader shader, string replacementTag)
        {
        }
    }
}
