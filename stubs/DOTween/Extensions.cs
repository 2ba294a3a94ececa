// Stand-in for DOTween (Demigiant): the settings chain (SetEase, SetLoops, On...), Sequence building,
// Kill, and the Transform / Component / Material shortcuts.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Imitates DOTween's settings chain, sequence building, Kill and the
    /// Transform/Component/Material shortcuts. Each setting writes one field on the tween and
    /// returns that same tween. Each shortcut builds a tween whose startup reads the current value
    /// when the tween starts, and whose apply writes an interpolation for the eased fraction.
    /// SlerpUnclamped is also used by the HOTween imitation for its quaternion tweens.
    /// </summary>
    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// These setters check for neither null nor a killed tween: a null tween throws and an
        /// inactive one is still changed, while DOTween returns such a tween untouched.
        /// </summary>
        public static T SetId<T>(this T t, object id) where T : Tween
        {
            t.id = id;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            t.target = target;
            return t;
        }

        public static T SetRelative<T>(this T t) where T : Tween
        {
            t.isRelative = true;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.AddTween(t);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.AddInterval(interval);
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            s.AddCallback(callback);
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active)
            {
                return;
            }
            if (complete)
            {
                t.Complete(false);
            }
            TweenManager.KillTween(t);
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored in these move shortcuts, unlike DOTween, which rounds the values to
        /// whole numbers when it is true.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.VectorTween(() => target.position, v => target.position = v, endValue, duration, -1, target);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.VectorTween(() => target.localPosition, v => target.localPosition = v, endValue, duration, -1, target);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.VectorTween(() => target.localPosition, v => target.localPosition = v, new Vector3(endValue, 0f, 0f), duration, 0, target);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.VectorTween(() => target.localPosition, v => target.localPosition = v, new Vector3(0f, endValue, 0f), duration, 1, target);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.VectorTween(() => target.localPosition, v => target.localPosition = v, new Vector3(0f, 0f, endValue), duration, 2, target);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.VectorTween(() => target.localScale, v => target.localScale = v, endValue, duration, -1, target);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>
        /// mode is ignored, so every rotation takes the shortest way round on each axis, unlike
        /// DOTween, where FastBeyond360 and the axis-add modes can turn further.
        /// </summary>
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            TweenerCore<Quaternion, Vector3, QuaternionOptions> t = new TweenerCore<Quaternion, Vector3, QuaternionOptions>();
            t.target = target;
            Vector3 start = Vector3.zero;
            Vector3 change = Vector3.zero;
            t.startup = () =>
            {
                start = target.localRotation.eulerAngles;
                if (t.isRelative)
                {
                    change = endValue;
                }
                else
                {
                    // Fast: each axis takes the shortest way round.
                    change = new Vector3(Shortest(endValue.x - start.x), Shortest(endValue.y - start.y), Shortest(endValue.z - start.z));
                }
            };
            t.apply = e => target.localRotation = Quaternion.Euler(start + change * e);
            return TweenManager.Add(t, duration);
        }

        public static TweenerCore<Quaternion, Quaternion, NoOptions> DOLocalRotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return QuaternionTween(() => target.localRotation, q => target.localRotation = q, endValue, duration, target);
        }

        public static TweenerCore<Quaternion, Quaternion, NoOptions> DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return QuaternionTween(() => target.rotation, q => target.rotation = q, endValue, duration, target);
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        public static int DOKill(this Material target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        public static int DOPause(this Component target)
        {
            return TweenManager.SetPlaying(target, false);
        }

        public static int DOPause(this Material target)
        {
            return TweenManager.SetPlaying(target, false);
        }

        public static int DOPlay(this Component target)
        {
            return TweenManager.SetPlaying(target, true);
        }

        public static int DOPlay(this Material target)
        {
            return TweenManager.SetPlaying(target, true);
        }

        private static float Shortest(float delta)
        {
            delta %= 360f;
            if (delta > 180f)
            {
                delta -= 360f;
            }
            else if (delta < -180f)
            {
                delta += 360f;
            }
            return delta;
        }

        private static TweenerCore<Quaternion, Quaternion, NoOptions> QuaternionTween(DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Quaternion endValue, float duration, object target)
        {
            TweenerCore<Quaternion, Quaternion, NoOptions> t = new TweenerCore<Quaternion, Quaternion, NoOptions>();
            t.target = target;
            Quaternion start = Quaternion.identity;
            Quaternion end = endValue;
            t.startup = () =>
            {
                start = getter();
                end = t.isRelative ? start * endValue : endValue;
            };
            t.apply = e => setter(SlerpUnclamped(start, end, e));
            return TweenManager.Add(t, duration);
        }

        // Spherical interpolation along the shortest arc; t may leave 0..1 (back eases).
        internal static Quaternion SlerpUnclamped(Quaternion a, Quaternion b, float t)
        {
            double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0)
            {
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
                dot = -dot;
            }
            double wa;
            double wb;
            if (dot > 0.9995)
            {
                wa = 1 - t;
                wb = t;
            }
            else
            {
                double theta = Math.Acos(Math.Min(1.0, dot));
                double sin = Math.Sin(theta);
                wa = Math.Sin((1 - t) * theta) / sin;
                wb = Math.Sin(t * theta) / sin;
            }
            Quaternion q = new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
            double len = Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return len > 0 ? new Quaternion((float)(q.x / len), (float)(q.y / len), (float)(q.z / len), (float)(q.w / len)) : b;
        }
    }
}
