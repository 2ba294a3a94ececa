// Stand-in for DOTween (Demigiant, DG.Tweening): a small tween engine with DOTween's timing and callbacks,
// stepped once a frame by a hidden DontDestroyOnLoad runner.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only some of DOTween's eases are defined here, with the same numeric values DOTween gives
    /// them; others, such as InSine, InCubic, OutElastic or OutBounce, do not exist in this stub.
    /// </summary>
    public enum Ease
    {
        Linear = 1,
        OutSine = 3,
        InOutSine = 4,
        InQuad = 5,
        OutQuad = 6,
        InOutQuad = 7,
        OutCubic = 9,
        InOutCubic = 10,
        OutExpo = 18,
        InBack = 26,
        OutBack = 27,
        InOutBack = 28
    }

    /// <summary>
    /// DOTween also has LoopType.Incremental; this stub offers only Restart and Yoyo.
    /// </summary>
    public enum LoopType
    {
        Restart = 0,
        Yoyo = 1
    }

    /// <summary>
    /// DOTween also has FastBeyond360, WorldAxisAdd and LocalAxisAdd; this stub defines only Fast.
    /// </summary>
    public enum RotateMode
    {
        Fast = 0
    }

    public delegate void TweenCallback();

    public abstract class ABSSequentiable
    {
    }

    public abstract class Tween : ABSSequentiable
    {
        internal object id;
        internal object target;
        internal float delay;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal bool isRelative;
        internal TweenCallback onStart;
        internal TweenCallback onUpdate;
        internal TweenCallback onComplete;

        internal bool active = true;
        internal bool playing = true;
        internal bool isSequenced;
        internal bool started;
        internal bool playedOnce;
        internal bool isComplete;
        // Time since the tween began, delay included (independent tweens only).
        internal float elapsed;

        // Reads the start values (at the first step after the delay, as DOTween does).
        internal abstract void Startup();

        // Shows the tween at pos (0..duration) of the given loop; false when it must be killed (safe mode).
        internal abstract bool Render(float pos, int loopIndex, bool runCallbacks);

        // Full length (delay and loops included); infinite loops count as one.
        internal float FullDuration
        {
            get { return delay + duration * (loops < 0 ? 1 : loops); }
        }

        // Moves the tween to `time` (delay included). isUpdate: a frame step (OnStart may fire), else a goto.
        internal void Goto(float time, bool isUpdate, bool runCallbacks)
        {
            if (!active)
            {
                return;
            }
            if (time < delay && !started)
            {
                return;
            }
            float e = Math.Max(0f, time - delay);
            if (!started)
            {
                started = true;
                try
                {
                    Startup();
                }
                catch (Exception)
                {
                    TweenManager.KillTween(this);
                    return;
                }
            }
            if (!playedOnce && isUpdate)
            {
                playedOnce = true;
                TweenManager.Fire(onStart);
                if (!active)
                {
                    return;
                }
            }
            bool complete = false;
            int loopIndex;
            float loopPos;
            if (loops >= 0 && (duration <= 0f || e >= duration * loops))
            {
                complete = true;
                loopIndex = Math.Max(0, loops - 1);
                loopPos = duration;
            }
            else if (duration <= 0f)
            {
                loopIndex = 0;
                loopPos = duration;
            }
            else
            {
                loopIndex = (int)(e / duration);
                loopPos = e - loopIndex * duration;
            }
            float pos = (loopType == LoopType.Yoyo && loopIndex % 2 == 1) ? duration - loopPos : loopPos;
            if (!Render(pos, loopIndex, runCallbacks))
            {
                TweenManager.KillTween(this);
                return;
            }
            if (!active)
            {
                return;
            }
            TweenManager.Fire(onUpdate);
            if (!active)
            {
                return;
            }
            if (complete && !isComplete)
            {
                isComplete = true;
                TweenManager.Fire(onComplete);
            }
        }

        // Jumps to the end (no effect with infinite loops), firing OnComplete as DOTween does.
        internal void Complete(bool withCallbacks)
        {
            if (!active || loops < 0 || isComplete)
            {
                return;
            }
            elapsed = FullDuration;
            Goto(elapsed, false, withCallbacks);
        }
    }

    public abstract class Tweener : Tween
    {
        internal Action startup;
        internal Action<float> apply;

        internal override void Startup()
        {
            startup();
        }

        internal override bool Render(float pos, int loopIndex, bool runCallbacks)
        {
            UnityEngine.Object unityTarget = target as UnityEngine.Object;
            if ((object)unityTarget != null && unityTarget == null)
            {
                return false;
            }
            float t = duration > 0f ? pos / duration : 1f;
            try
            {
                apply(EaseUtil.Evaluate(ease, t));
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }

    public sealed class Sequence : Tween
    {
        private sealed class Item
        {
            internal float start;
            internal float length;
            internal Tween tween;
            internal TweenCallback callback;
        }

        private readonly List<Item> items = new List<Item>();
        private float lastPos = -1f;
        private int lastLoop;

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        internal void AddTween(Tween t)
        {
            t.isSequenced = true;
            if (t.loops < 0)
            {
                t.loops = 1;
            }
            items.Add(new Item { start = duration, length = t.FullDuration, tween = t });
            duration += t.FullDuration;
        }

        internal void AddInterval(float interval)
        {
            duration += interval;
        }

        internal void AddCallback(TweenCallback callback)
        {
            items.Add(new Item { start = duration, callback = callback });
        }

        internal override void Startup()
        {
        }

        internal override bool Render(float pos, int loopIndex, bool runCallbacks)
        {
            float eased = duration > 0f ? EaseUtil.Evaluate(ease, pos / duration) * duration : pos;
            if (loopIndex != lastLoop)
            {
                if (loopType == LoopType.Yoyo)
                {
                    // Finish the previous pass in its direction, then go the other way.
                    float edge = lastLoop % 2 == 0 ? duration : 0f;
                    if (!Move(lastPos, edge, runCallbacks))
                    {
                        return false;
                    }
                    lastPos = edge;
                }
                else
                {
                    // Restart: finish the pass, rewind the nested tweens silently, start again.
                    if (!Move(lastPos, duration, runCallbacks) || !Move(duration, 0f, false))
                    {
                        return false;
                    }
                    lastPos = -1f;
                }
                lastLoop = loopIndex;
            }
            if (!Move(lastPos, eased, runCallbacks))
            {
                return false;
            }
            lastPos = eased;
            return true;
        }

        // Goes along the timeline from `from` to `to`, driving nested tweens and firing the callbacks crossed.
        private bool Move(float from, float to, bool runCallbacks)
        {
            bool forward = to >= from;
            for (int n = 0; n < items.Count; n++)
            {
                if (!active)
                {
                    return true;
                }
                Item item = items[forward ? n : items.Count - 1 - n];
                if (item.tween == null)
                {
                    bool crossed = forward ? (item.start > from && item.start <= to) : (item.start < from && item.start >= to);
                    if (crossed && runCallbacks)
                    {
                        TweenManager.Fire(item.callback);
                    }
                    continue;
                }
                float end = item.start + item.length;
                float low = Math.Min(from, to);
                float high = Math.Max(from, to);
                bool touched = forward ? (high >= item.start && low < end) || (item.length <= 0f && item.start == to)
                                       : (low <= end && high > item.start);
                if (!touched || !item.tween.active)
                {
                    continue;
                }
                if (!forward && !item.tween.started)
                {
                    continue;
                }
                float local = Math.Max(0f, Math.Min(item.length, to - item.start));
                item.tween.Goto(local, runCallbacks, runCallbacks);
                if (!item.tween.active)
                {
                    // A nested tween that failed (e.g. its target was destroyed) kills the whole sequence.
                    return false;
                }
                item.tween.isComplete = false;
            }
            return true;
        }
    }

    public class DOTween
    {
        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            TweenerCore<float, float, FloatOptions> t = new TweenerCore<float, float, FloatOptions>();
            float start = 0f;
            float change = 0f;
            t.startup = () =>
            {
                start = getter();
                change = t.isRelative ? endValue : endValue - start;
            };
            t.apply = e => setter(start + change * e);
            return TweenManager.Add(t, duration);
        }

        public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            TweenerCore<int, int, NoOptions> t = new TweenerCore<int, int, NoOptions>();
            int start = 0;
            int change = 0;
            t.startup = () =>
            {
                start = getter();
                change = t.isRelative ? endValue : endValue - start;
            };
            t.apply = e => setter((int)Math.Round(start + change * (double)e));
            return TweenManager.Add(t, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return VectorTween(getter, setter, endValue, duration, -1, null);
        }

        public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return ColorTween(getter, setter, endValue, duration, false);
        }

        public static TweenerCore<Color, Color, ColorOptions> ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            return ColorTween(getter, setter, new Color(0f, 0f, 0f, endValue), duration, true);
        }

        public static Sequence Sequence()
        {
            return TweenManager.Add(new Sequence(), 0f);
        }

        public static int Kill(object targetOrId, bool complete = false)
        {
            int count = 0;
            foreach (Tween t in TweenManager.Find(targetOrId))
            {
                if (complete)
                {
                    t.Complete(false);
                }
                TweenManager.KillTween(t);
                count++;
            }
            return count;
        }

        public static int Complete(object targetOrId, bool withCallbacks = false)
        {
            int count = 0;
            foreach (Tween t in TweenManager.Find(targetOrId))
            {
                if (t.loops < 0 || t.isComplete)
                {
                    continue;
                }
                t.Complete(withCallbacks);
                TweenManager.KillTween(t);
                count++;
            }
            return count;
        }

        // axis: -1 all axes, else 0/1/2 for x/y/z only (the other axes keep their current value).
        internal static TweenerCore<Vector3, Vector3, VectorOptions> VectorTween(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, int axis, object target)
        {
            TweenerCore<Vector3, Vector3, VectorOptions> t = new TweenerCore<Vector3, Vector3, VectorOptions>();
            t.target = target;
            Vector3 start = Vector3.zero;
            Vector3 change = Vector3.zero;
            t.startup = () =>
            {
                start = getter();
                change = t.isRelative ? endValue : endValue - start;
            };
            t.apply = e =>
            {
                Vector3 v = start + change * e;
                if (axis >= 0)
                {
                    Vector3 current = getter();
                    if (axis == 0)
                    {
                        current.x = v.x;
                    }
                    else if (axis == 1)
                    {
                        current.y = v.y;
                    }
                    else
                    {
                        current.z = v.z;
                    }
                    v = current;
                }
                setter(v);
            };
            return TweenManager.Add(t, duration);
        }

        private static TweenerCore<Color, Color, ColorOptions> ColorTween(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration, bool alphaOnly)
        {
            TweenerCore<Color, Color, ColorOptions> t = new TweenerCore<Color, Color, ColorOptions>();
            Color start = new Color(0f, 0f, 0f, 0f);
            Color change = new Color(0f, 0f, 0f, 0f);
            t.startup = () =>
            {
                start = getter();
                change = t.isRelative
                    ? endValue
                    : new Color(endValue.r - start.r, endValue.g - start.g, endValue.b - start.b, endValue.a - start.a);
            };
            t.apply = e =>
            {
                Color c = alphaOnly ? getter() : new Color(start.r + change.r * e, start.g + change.g * e, start.b + change.b * e, 0f);
                c.a = start.a + change.a * e;
                setter(c);
            };
            return TweenManager.Add(t, duration);
        }
    }

    // The list of live tweens and their runner.
    internal static class TweenManager
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static DOTweenComponent runner;

        static TweenManager()
        {
            Host.Resetting += () =>
            {
                foreach (Tween t in tweens)
                {
                    t.active = false;
                }
                tweens.Clear();
                runner = null;
            };
        }

        internal static T Add<T>(T t, float duration) where T : Tween
        {
            t.duration = duration;
            tweens.Add(t);
            if (runner == null)
            {
                GameObject go = new GameObject();
                go.name = "[DOTween]";
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenComponent>();
            }
            return t;
        }

        // Top-level live tweens whose target or id is targetOrId (nested tweens are the sequence's only).
        internal static List<Tween> Find(object targetOrId)
        {
            List<Tween> found = new List<Tween>();
            if (targetOrId == null)
            {
                return found;
            }
            foreach (Tween t in tweens)
            {
                if (t.active && !t.isSequenced && (object.Equals(t.target, targetOrId) || object.Equals(t.id, targetOrId)))
                {
                    found.Add(t);
                }
            }
            return found;
        }

        internal static int SetPlaying(object targetOrId, bool playing)
        {
            int count = 0;
            foreach (Tween t in Find(targetOrId))
            {
                if (t.playing != playing)
                {
                    t.playing = playing;
                    count++;
                }
            }
            return count;
        }

        internal static void KillTween(Tween t)
        {
            t.active = false;
        }

        // Callback errors are logged and the tweens go on, as DOTween's safe mode does.
        internal static void Fire(TweenCallback callback)
        {
            if (callback == null)
            {
                return;
            }
            try
            {
                callback();
            }
            catch (Exception e)
            {
                Debug.LogError("DOTween: an error inside a tween callback was taken care of: " + e);
            }
        }

        internal static void Step(float deltaTime)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || t.isSequenced || !t.playing)
                {
                    continue;
                }
                // Time.deltaTime is added unscaled by anything else; DOTween also multiplies it by
                // DOTween.timeScale and by each tween's own timeScale, and this stub has neither.
                t.elapsed += deltaTime;
                t.Goto(t.elapsed, true, true);
                if (t.isComplete)
                {
                    t.active = false;
                }
            }
            // Nested tweens leave the list: their sequence holds and drives them.
            tweens.RemoveAll(t => !t.active || t.isSequenced);
        }
    }

    // The hidden runner: steps every tween once a frame.
    internal sealed class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            // Tweens always move on scaled Time.deltaTime in Update here, whereas DOTween can also
            // run them in LateUpdate or FixedUpdate, or on unscaled time, through SetUpdate.
            TweenManager.Step(Time.deltaTime);
        }
    }

    internal static class EaseUtil
    {
        private const float Overshoot = 1.70158f;

        /// <summary>
        /// DOTween lets a tween set its own overshoot or amplitude and use an AnimationCurve or
        /// custom ease function; this stub always uses the fixed Overshoot constant and these
        /// formulas.
        /// </summary>
        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutSine:
                    return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine:
                    return (float)(-0.5 * (Math.Cos(Math.PI * t) - 1));
                case Ease.InQuad:
                    return t * t;
                case Ease.InOutQuad:
                    return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
                case Ease.OutCubic:
                    t -= 1;
                    return t * t * t + 1;
                case Ease.InOutCubic:
                    return t < 0.5f ? 4 * t * t * t : (t - 1) * (2 * t - 2) * (2 * t - 2) + 1;
                case Ease.OutExpo:
                    return t >= 1f ? 1f : 1 - (float)Math.Pow(2, -10 * t);
                case Ease.InBack:
                    return t * t * ((Overshoot + 1) * t - Overshoot);
                case Ease.OutBack:
                    t -= 1;
                    return t * t * ((Overshoot + 1) * t + Overshoot) + 1;
                case Ease.InOutBack:
                    float s = Overshoot * 1.525f;
                    t *= 2;
                    if (t < 1)
                    {
                        return 0.5f * (t * t * ((s + 1) * t - s));
                    }
                    t -= 2;
                    return 0.5f * (t * t * ((s + 1) * t + s) + 2);
                default:
                    // OutQuad, DOTween's default ease.
                    return -t * (t - 2);
            }
        }
    }
}
