/*
 * Routes object creation and destruction through optional static hooks, falling back to Unity's
 * Object.Instantiate and Object.Destroy when a hook is null.
 */
using UnityEngine;

namespace PathologicalGames
{
    public static class InstanceHandler
    {
        public delegate GameObject InstantiateDelegate(GameObject prefab, Vector3 pos, Quaternion rot);
        public static InstantiateDelegate InstantiateDelegates;

        public delegate void DestroyDelegate(GameObject instance);
        public static DestroyDelegate DestroyDelegates;
        
        // These handle either the custom instantiation (if any) 
        // or the default Unity method
        internal static GameObject InstantiatePrefab(GameObject prefab, Vector3 pos, Quaternion rot)
        {
            // When set, the hook fully replaces Unity's call. If several handlers are combined,
            // the value returned by the last one is used.
            if (InstantiateDelegates != null)
                return InstantiateDelegates(prefab, pos, rot);
            return (GameObject) UnityEngine.Object.Instantiate(prefab, pos, rot);
        }

        internal static void DestroyInstance(GameObject instance)
        {
            if (DestroyDelegates != null)
                DestroyDelegates(instance);
            else
                UnityEngine.Object.Destroy(instance);
        }
    }
}
