// Stand-in for HOTween (Holoville): tweens named fields/properties (float, int, Vector3, Color, Quaternion)
// by reflection, stepped once a frame by a hidden DontDestroyOnLoad runner.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    /// <summary>
    /// Imitates HOTween. To queues a Tweener in a static list and creates the hidden runner on
    /// first use. Each frame Step adds the frame time, and Run waits out the delay, reads start
    /// values by reflection on the first run, applies the eased fraction to every property, and
    /// fires OnComplete once before the tween is dropped. Only Linear and EaseOutBack are named
    /// here, and any other ease, including none set, takes the ease-out-quad curve. Host.Resetting
    /// deactivates and clears every tween and forgets the runner.
    /// </summary>
    public enum EaseType
    {
        Linear = 0,
        EaseOutBack = 26
    }

    public class TweenDelegate
    {
        public delegate void TweenCallback();
    }

    public abstract class ABSTweenComponent
    {
    }

    public class Tweener : ABSTweenComponent
    {
        internal object target;
        internal float duration;
        internal TweenParms parms;
        internal bool active = true;
        internal bool started;
        internal bool complete;
        internal float elapsed;
        private readonly List<Action<float>> appliers = new List<Action<float>>();

        public void Kill()
        {
            active = false;
        }

        // Reads the start values and builds one setter per property.
        internal void Startup()
        {
            started = true;
            foreach (TweenParms.PropEntry p in parms.props)
            {
                appliers.Add(MakeApplier(p));
            }
        }

        internal void Apply(float t)
        {
            float e = Evaluate(parms.ease, t);
            foreach (Action<float> apply in appliers)
            {
                apply(e);
            }
        }

        private Action<float> MakeApplier(TweenParms.PropEntry p)
        {
            Type type = target.GetType();
            PropertyInfo prop = type.GetProperty(p.name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            FieldInfo field = prop == null ? type.GetField(p.name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance) : null;
            if (prop == null && field == null)
            {
                Debug.LogWarning("HOTween: " + type.Name + " has no field or property named " + p.name);
                return e => { };
            }
            Func<object> get = prop != null ? (Func<object>)(() => prop.GetValue(target)) : () => field.GetValue(target);
            Action<object> set = prop != null ? (Action<object>)(v => prop.SetValue(target, v)) : v => field.SetValue(target, v);
            object start = get();
            object end = p.endValue;
            bool rel = p.isRelative;

            if (start is float)
            {
                float s = (float)start;
                float c = rel ? Convert.ToSingle(end) : Convert.ToSingle(end) - s;
                return e => set(s + c * e);
            }
            if (start is int)
            {
                int s = (int)start;
                float c = rel ? Convert.ToSingle(end) : Convert.ToSingle(end) - s;
                return e => set((int)Math.Round(s + c * e));
            }
            if (start is Vector3)
            {
                Vector3 s = (Vector3)start;
                Vector3 c = rel ? (Vector3)end : (Vector3)end - s;
                return e => set(s + c * e);
            }
            if (start is Color)
            {
                Color s = (Color)start;
                Color to = (Color)end;
                Color c = rel ? to : new Color(to.r - s.r, to.g - s.g, to.b - s.b, to.a - s.a);
                return e => set(new Color(s.r + c.r * e, s.g + c.g * e, s.b + c.b * e, s.a + c.a * e));
            }
            if (start is Quaternion)
            {
                Quaternion s = (Quaternion)start;
                if (end is Vector3)
                {
                    // A Vector3 end value for a rotation is a set of euler angles.
                    Vector3 se = s.eulerAngles;
                    Vector3 c = rel ? (Vector3)end : (Vector3)end - se;
                    return e => set(Quaternion.Euler(se + c * e));
                }
                Quaternion q = rel ? s * (Quaternion)end : (Quaternion)end;
                return e => set(DG.Tweening.ShortcutExtensions.SlerpUnclamped(s, q, e));
            }
            Debug.LogWarning("HOTween: can't tween " + p.name + " of type " + start.GetType().Name);
            return e => { };
        }

        private static float Evaluate(EaseType? ease, float t)
        {
            if (ease == EaseType.Linear)
            {
                return t;
            }
            if (ease == EaseType.EaseOutBack)
            {
                const float s = 1.70158f;
                t -= 1;
                return t * t * ((s + 1) * t + s) + 1;
            }
            // EaseOutQuad, HOTween's default ease.
            return -t * (t - 2);
        }
    }

    public abstract class ABSTweenComponentParms
    {
    }

    public class TweenParms : ABSTweenComponentParms
    {
        internal sealed class PropEntry
        {
            internal string name;
            internal object endValue;
            internal bool isRelative;
        }

        internal readonly List<PropEntry> props = new List<PropEntry>();
        internal EaseType? ease;
        internal float delay;
        internal TweenDelegate.TweenCallback onStart;
        internal TweenDelegate.TweenCallback onComplete;

        public TweenParms Prop(string p_propName, object p_endVal)
        {
            return Prop(p_propName, p_endVal, false);
        }

        public TweenParms Prop(string p_propName, object p_endVal, bool p_isRelative)
        {
            props.Add(new PropEntry { name = p_propName, endValue = p_endVal, isRelative = p_isRelative });
            return this;
        }

        public TweenParms Ease(EaseType p_easeType)
        {
            ease = p_easeType;
            return this;
        }

        public TweenParms Delay(float p_delay)
        {
            delay = p_delay;
            return this;
        }

        public TweenParms OnStart(TweenDelegate.TweenCallback p_function)
        {
            onStart = p_function;
            return this;
        }

        public TweenParms OnComplete(TweenDelegate.TweenCallback p_function)
        {
            onComplete = p_function;
            return this;
        }
    }

    public class HOTween
    {
        private static readonly List<Tweener> tweens = new List<Tweener>();
        private static HOTweenComponent runner;

        static HOTween()
        {
            Host.Resetting += () =>
            {
                foreach (Tweener t in tweens)
                {
                    t.active = false;
                }
                tweens.Clear();
                runner = null;
            };
        }

        public static Tweener To(object p_target, float p_duration, string p_propName, object p_endVal)
        {
            return To(p_target, p_duration, new TweenParms().Prop(p_propName, p_endVal));
        }

        public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
        {
            Tweener t = new Tweener { target = p_target, duration = p_duration, parms = p_parms };
            tweens.Add(t);
            if (runner == null)
            {
                GameObject go = new GameObject();
                go.name = "[HOTween]";
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<HOTweenComponent>();
            }
            return t;
        }

        public static int Kill(object p_target)
        {
            int count = 0;
            foreach (Tweener t in tweens)
            {
                if (t.active && ReferenceEquals(t.target, p_target))
                {
                    t.active = false;
                    count++;
                }
            }
            tweens.RemoveAll(t => !t.active);
            return count;
        }

        // Jumps the target's tweens to their end, firing OnComplete, and removes them.
        public static int Complete(object p_target)
        {
            int count = 0;
            foreach (Tweener t in tweens.ToArray())
            {
                if (t.active && ReferenceEquals(t.target, p_target))
                {
                    t.elapsed = t.parms.delay + t.duration;
                    Run(t, false);
                    count++;
                }
            }
            return count;
        }

        internal static void Step(float deltaTime)
        {
            foreach (Tweener t in tweens.ToArray())
            {
                if (t.active)
                {
                    t.elapsed += deltaTime;
                    Run(t, true);
                }
            }
            tweens.RemoveAll(t => !t.active);
        }

        private static void Run(Tweener t, bool isUpdate)
        {
            if (t.elapsed < t.parms.delay)
            {
                return;
            }
            UnityEngine.Object unityTarget = t.target as UnityEngine.Object;
            if ((object)unityTarget != null && unityTarget == null)
            {
                // The target was destroyed: drop the tween silently.
                t.active = false;
                return;
            }
            if (!t.started)
            {
                t.Startup();
                if (isUpdate)
                {
                    Fire(t.parms.onStart);
                }
            }
            float time = t.elapsed - t.parms.delay;
            bool done = t.duration <= 0f || time >= t.duration;
            t.Apply(done ? 1f : time / t.duration);
            if (done && !t.complete)
            {
                t.complete = true;
                t.active = false;
                Fire(t.parms.onComplete);
            }
        }

        private static void Fire(TweenDelegate.TweenCallback callback)
        {
            if (callback != null)
            {
                callback();
            }
        }
    }

    // The hidden runner: steps every tween once a frame.
    internal sealed class HOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            HOTween.Step(Time.deltaTime);
        }
    }
}
