// Stand-in for the Unity engine (UnityEngine): Host (stand-in only: the frame loop, scene
// registry and test reset that the real engine's player loop does) and Time.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        private static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<MonoBehaviour> liveBehaviours = new List<MonoBehaviour>();
        private static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        private static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<CoreInvoke> invokes = new List<CoreInvoke>();
        internal static readonly List<AsyncOperation> pendingLoads = new List<AsyncOperation>();
        internal static int frame;
        internal static int endOfFrameStarted = -1;
        internal static double now;
        // While a scene is being built, no messages are sent; Awake/OnEnable follow the build.
        private static int building;

        public static event Action Resetting;

        public static List<string> Log { get; } = new List<string>();

        public static string PersistentDataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "PersistentData");

        // Name of the last loaded scene.
        public static string ActiveScene { get; set; }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // Every live GameObject in the loaded scenes, depth first in hierarchy order.
        internal static IEnumerable<GameObject> Objects
        {
            get
            {
                List<GameObject> all = new List<GameObject>();
                foreach (GameObject root in roots)
                {
                    AddTree(root, all);
                }
                return all;
            }
        }

        private static void AddTree(GameObject go, List<GameObject> all)
        {
            if (go.destroyed)
            {
                return;
            }
            all.Add(go);
            foreach (Transform child in go.m_Transform.children)
            {
                AddTree(child.m_GameObject, all);
            }
        }

        public static void RunFrames(int count, float deltaTime = 1f / 30f)
        {
            for (int i = 0; i < count; i++)
            {
                Step(deltaTime);
            }
        }

        public static void Step(float deltaTime = 1f / 30f)
        {
            frame++;
            now += deltaTime;
            Time.s_DeltaTime = deltaTime;
            Time.s_Time = (float)now;

            foreach (MonoBehaviour mb in pendingStart.ToArray())
            {
                if (mb.destroyed)
                {
                    pendingStart.Remove(mb);
                }
                else if (mb.live && !mb.started)
                {
                    mb.started = true;
                    pendingStart.Remove(mb);
                    CoreMessages.Call(mb, "Start");
                }
            }
            // No FixedUpdate message is sent anywhere in this frame loop. Time.fixedDeltaTime is
            // only stored in this stub. Unity instead calls FixedUpdate on its own fixed timestep,
            // which Time.fixedDeltaTime sets.
            SendToLive("Update");

            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && co.Ready())
                {
                    co.Advance();
                }
            }
            foreach (CoreInvoke inv in invokes.ToArray())
            {
                if (inv.owner.destroyed)
                {
                    invokes.Remove(inv);
                    continue;
                }
                if (now + 1e-5 < inv.due || !invokes.Contains(inv))
                {
                    continue;
                }
                if (inv.repeat > 0f)
                {
                    inv.due += inv.repeat;
                }
                else
                {
                    invokes.Remove(inv);
                }
                if (!CoreMessages.Call(inv.owner, inv.method, null, false))
                {
                    Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
                }
            }
            coroutines.RemoveAll(c => c.done);

            foreach (GameObject go in Objects)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (c.destroyed || c.dying || (b != null && !b.m_Enabled))
                    {
                        continue;
                    }
                    try
                    {
                        c.EngineUpdate();
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e);
                    }
                }
            }

            SendToLive("LateUpdate");

            endOfFrameStarted = frame;
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && co.endOfFrame && co.endOfFrameFrame <= frame)
                {
                    co.Advance();
                }
            }
            coroutines.RemoveAll(c => c.done);

            foreach (KeyValuePair<Object, double> entry in destroyQueue.ToArray())
            {
                if (entry.Value <= now + 1e-5)
                {
                    destroyQueue.Remove(entry);
                    DestroyNow(entry.Key);
                }
            }

            SceneManager.ProcessLoads();
        }

        private static void SendToLive(string message)
        {
            foreach (MonoBehaviour mb in liveBehaviours.ToArray())
            {
                if (mb.live && mb.started && !mb.dying && !mb.destroyed)
                {
                    CoreMessages.Call(mb, message);
                }
            }
        }

        public static void Reset()
        {
            // Every object goes as Destroy takes it (OnDisable, OnDestroy), so handlers come off static events.
            foreach (GameObject go in roots.ToArray())
            {
                DestroyNow(go);
            }
            Action handler = Resetting;
            if (handler != null)
            {
                handler();
            }
            foreach (GameObject go in Objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                    c.live = false;
                }
            }
            roots.Clear();
            liveBehaviours.Clear();
            pendingStart.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingLoads.Clear();
            building = 0;
            frame = 0;
            endOfFrameStarted = -1;
            now = 0;
            Time.s_Time = 0f;
            Time.s_DeltaTime = 0f;
            ActiveScene = null;
            PlayerPrefs.ResetMemory();
            Resources.ResetCache();
            Log.Clear();
        }

        internal static void AddRoot(GameObject go)
        {
            if (!roots.Contains(go))
            {
                roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go)
        {
            roots.Remove(go);
        }

        internal static void SetRootIndex(GameObject go, int index)
        {
            if (roots.Remove(go))
            {
                roots.Insert(Math.Max(0, Math.Min(index, roots.Count)), go);
            }
        }

        internal static List<GameObject> Roots()
        {
            return new List<GameObject>(roots);
        }

        // Builds a scene with messages held back, then wakes its objects, as a scene load does.
        internal static void BuildScene(Action build)
        {
            building++;
            try
            {
                build();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            finally
            {
                building--;
            }
            if (building == 0)
            {
                foreach (GameObject root in Roots())
                {
                    RefreshTree(root);
                }
            }
        }

        internal static bool IsRunning(MonoBehaviour mb)
        {
            return !mb.destroyed && !mb.dying && mb.m_GameObject != null && mb.m_GameObject.activeInHierarchy;
        }

        // Brings a component's messages in line with its state: Awake when its object is first
        // active, OnEnable/OnDisable when it starts/stops being active and enabled.
        internal static void Refresh(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null || building > 0)
            {
                return;
            }
            MonoBehaviour mb = c as MonoBehaviour;
            bool act = !c.destroyed && !c.dying && c.m_GameObject.activeInHierarchy;
            if (act && !b.awoken)
            {
                b.awoken = true;
                if (mb != null)
                {
                    CoreMessages.Call(mb, "Awake");
                }
                act = !c.destroyed && !c.dying && c.m_GameObject.activeInHierarchy;
            }
            bool shouldLive = act && b.m_Enabled;
            if (shouldLive && !b.live)
            {
                b.live = true;
                if (mb != null)
                {
                    liveBehaviours.Add(mb);
                    if (!mb.started && !pendingStart.Contains(mb))
                    {
                        pendingStart.Add(mb);
                    }
                    CoreMessages.Call(mb, "OnEnable");
                }
            }
            else if (!shouldLive && b.live)
            {
                b.live = false;
                if (mb != null)
                {
                    liveBehaviours.Remove(mb);
                    CoreMessages.Call(mb, "OnDisable");
                }
            }
            if (!act && mb != null)
            {
                foreach (Coroutine co in coroutines)
                {
                    if (co.owner == (object)mb)
                    {
                        co.done = true;
                    }
                }
            }
        }

        internal static void RefreshTree(GameObject go)
        {
            if (building > 0 || go.destroyed)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                Refresh(c);
            }
            foreach (Transform child in go.m_Transform.children.ToArray())
            {
                RefreshTree(child.m_GameObject);
            }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            obj.destroyPending = true;
            destroyQueue.Add(new KeyValuePair<Object, double>(obj, now + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed || obj.dying)
            {
                return;
            }
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go != null)
            {
                List<GameObject> tree = new List<GameObject>();
                AddTree(go, tree);
                foreach (GameObject g in tree)
                {
                    g.dying = true;
                }
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        Refresh(c);
                    }
                }
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c is MonoBehaviour && c.awoken && !c.destroyed)
                        {
                            CoreMessages.Call((MonoBehaviour)c, "OnDestroy");
                        }
                    }
                }
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components)
                    {
                        c.destroyed = true;
                        Forget(c);
                    }
                    g.destroyed = true;
                }
                Transform t = go.m_Transform;
                if (t.m_Parent != null)
                {
                    t.m_Parent.children.Remove(t);
                }
                else
                {
                    roots.Remove(go);
                }
            }
            else if (comp != null)
            {
                if (comp is Transform)
                {
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    return;
                }
                comp.dying = true;
                Refresh(comp);
                if (comp is MonoBehaviour && comp.awoken)
                {
                    CoreMessages.Call((MonoBehaviour)comp, "OnDestroy");
                }
                comp.destroyed = true;
                Forget(comp);
                if (comp.m_GameObject != null)
                {
                    comp.m_GameObject.components.Remove(comp);
                }
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static void Forget(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null)
            {
                return;
            }
            liveBehaviours.Remove(mb);
            pendingStart.Remove(mb);
            invokes.RemoveAll(i => i.owner == (object)mb);
            foreach (Coroutine co in coroutines)
            {
                if (co.owner == (object)mb)
                {
                    co.done = true;
                }
            }
        }

        internal static bool HasScene(string name)
        {
            return scenes.ContainsKey(name);
        }

        // Stand-in only: what RegisterScene holds for name.
        public static Action SceneBuilder(string name)
        {
            return scenes[name];
        }
    }

    public static class Time
    {
        internal static float s_Time;
        internal static float s_DeltaTime;
        private static float s_FixedDeltaTime = 0.02f;

        public static float time
        {
            get { return s_Time; }
        }

        public static float deltaTime
        {
            get { return s_DeltaTime; }
        }

        public static float fixedDeltaTime
        {
            get { return s_FixedDeltaTime; }
            set { s_FixedDeltaTime = value; }
        }
    }
}
