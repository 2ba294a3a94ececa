// Stand-in for DOTween (Demigiant): the generic tweener type, its getter/setter delegates and plugin option types.
using DG.Tweening.Plugins.Core;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// Unlike DOTween's, has no startValue, endValue, changeValue, getter, setter or plugOptions
    /// fields.
    /// </summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct, IPlugOptions
    {
        internal TweenerCore()
        {
        }
    }
}

namespace DG.Tweening.Plugins.Core
{
    public interface IPlugOptions
    {
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions : IPlugOptions
    {
    }

    public struct VectorOptions : IPlugOptions
    {
    }

    public struct ColorOptions : IPlugOptions
    {
    }

    public struct QuaternionOptions : IPlugOptions
    {
    }

    public struct NoOptions : IPlugOptions
    {
    }
}
