// Stand-in for the Unity engine (UnityEngine): Animator (parameters, layers, current state per layer, no controller
// art) and the legacy Animation with its clips and states. Every state and clip lasts 1 second.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly string m_Name;
        private readonly float m_NormalizedTime;

        internal AnimatorStateInfo(string name, float normalizedTime)
        {
            m_Name = name;
            m_NormalizedTime = normalizedTime;
        }

        // Matches the state's name, or its full path "Layer.State".
        public bool IsName(string name)
        {
            if (string.IsNullOrEmpty(m_Name) || name == null)
            {
                return false;
            }
            return name == m_Name || name.EndsWith("." + m_Name);
        }

        public float normalizedTime { get { return m_NormalizedTime; } }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        // The layers of the game's animators (the dogs' controller), as src asks for them by name.
        private static readonly string[] s_LayerNames = { "Base Layer", "Face", "LeftEar", "RightEar", "Tail", "Hair" };

        private sealed class LayerState
        {
            internal string state = string.Empty;
            internal float normalizedTime;
            internal float since;
            internal float weight;
        }

        private sealed class State
        {
            internal readonly Dictionary<int, LayerState> layers = new Dictionary<int, LayerState>();
            internal readonly Dictionary<string, int> integers = new Dictionary<string, int>();
            internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
            internal readonly Dictionary<System.Type, StateMachineBehaviour> behaviours = new Dictionary<System.Type, StateMachineBehaviour>();
        }

        // Kept outside the component, so an Instantiate'd copy starts afresh, as Unity's does.
        private static readonly ConditionalWeakTable<Animator, State> s_States = new ConditionalWeakTable<Animator, State>();

        private float m_Speed = 1f;

        private Dictionary<int, LayerState> m_Layers { get { return s_States.GetOrCreateValue(this).layers; } }
        private Dictionary<string, int> m_Integers { get { return s_States.GetOrCreateValue(this).integers; } }
        private Dictionary<string, bool> m_Bools { get { return s_States.GetOrCreateValue(this).bools; } }

        public float speed
        {
            get { return m_Speed; }
            set
            {
                foreach (LayerState l in m_Layers.Values)
                {
                    Advance(l);
                }
                m_Speed = value;
            }
        }

        /// <summary>
        /// Always six, whatever the controller; Unity counts the layers of the assigned controller.
        /// </summary>
        public int layerCount { get { return s_LayerNames.Length; } }

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        private LayerState Layer(int layerIndex)
        {
            LayerState l;
            if (!m_Layers.TryGetValue(layerIndex, out l))
            {
                l = new LayerState();
                l.since = Time.time;
                l.weight = layerIndex == 0 ? 1f : 0f;
                m_Layers[layerIndex] = l;
            }
            return l;
        }

        // Brings the layer's normalized time up to now (1 s a state, at the animator's speed).
        private void Advance(LayerState l)
        {
            l.normalizedTime += (Time.time - l.since) * m_Speed;
            l.since = Time.time;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            LayerState l = Layer(layer < 0 ? 0 : layer);
            l.state = stateName;
            l.normalizedTime = normalizedTime < 0f ? 0f : normalizedTime;
            l.since = Time.time;
        }

        public void CrossFade(string stateName, float normalizedTransitionDuration)
        {
            // The duration is ignored and the state starts at once on layer 0; Unity blends into
            // it over that time.
            Play(stateName, 0, 0f);
        }

        public int GetInteger(string name)
        {
            int v;
            return m_Integers.TryGetValue(name, out v) ? v : 0;
        }

        public void SetInteger(string name, int value)
        {
            // Any name is stored here; Unity sets only parameters its controller defines and warns
            // about others.
            m_Integers[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            m_Bools[name] = value;
        }

        public int GetLayerIndex(string layerName)
        {
            return System.Array.IndexOf(s_LayerNames, layerName);
        }

        public void SetLayerWeight(int layerIndex, float weight)
        {
            Layer(layerIndex).weight = weight;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // Any index, in range or not, gets a layer on first ask; Unity logs an error for an
            // invalid layer index.
            LayerState l = Layer(layerIndex);
            Advance(l);
            return new AnimatorStateInfo(l.state, l.normalizedTime);
        }

        // No transitions here: changes of state take effect at once.
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
        {
            return default(AnimatorStateInfo);
        }

        public bool IsInTransition(int layerIndex)
        {
            return false;
        }

        // The controller is art that is not here: each state behaviour asked for is one instance per
        // animator, made on first ask. Nothing enters or leaves its states on its own.
        public T GetBehaviour<T>() where T : StateMachineBehaviour
        {
            Dictionary<System.Type, StateMachineBehaviour> behaviours = s_States.GetOrCreateValue(this).behaviours;
            StateMachineBehaviour b;
            if (!behaviours.TryGetValue(typeof(T), out b))
            {
                // Never null here; Unity gives null when the controller holds no behaviour of that
                // type.
                b = System.Activator.CreateInstance<T>();
                behaviours[typeof(T)] = b;
            }
            return (T)b;
        }
    }

    public enum WrapMode
    {
        Once = 1,
        Loop = 2
    }

    public sealed class AnimationClip : Object
    {
        internal float length { get { return 1f; } }
    }

    public class TrackedReference
    {
        internal TrackedReference()
        {
        }

        public static implicit operator bool(TrackedReference exists)
        {
            return !ReferenceEquals(exists, null);
        }
    }

    public sealed class AnimationState : TrackedReference
    {
        internal AnimationState(AnimationClip clip, string name)
        {
            this.clip = clip;
            this.name = name;
            speed = 1f;
        }

        internal AnimationClip clip { get; private set; }
        internal string name { get; private set; }

        public float time { get; set; }
        public float speed { get; set; }
        public float length { get { return clip ? clip.length : 1f; } }
        public WrapMode wrapMode { get; set; }
    }

    public sealed class Animation : Behaviour
    {
        private sealed class State
        {
            internal readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
            internal AnimationState playing;
        }

        // Kept outside the component, so an Instantiate'd copy does not share its states with the original.
        private static readonly ConditionalWeakTable<Animation, State> s_States = new ConditionalWeakTable<Animation, State>();

        private Dictionary<string, AnimationState> m_States { get { return s_States.GetOrCreateValue(this).states; } }

        private AnimationState m_Playing
        {
            get { return s_States.GetOrCreateValue(this).playing; }
            set { s_States.GetOrCreateValue(this).playing = value; }
        }

        public AnimationClip clip { get; set; }
        public bool isPlaying { get { return m_Playing != null; } }
        public bool playAutomatically { get; set; } = true;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                return name != null && m_States.TryGetValue(name, out s) ? s : null;
            }
        }

        // Plays the default clip; false when there is none.
        public bool Play()
        {
            if (!clip)
            {
                return false;
            }
            foreach (AnimationState s in m_States.Values)
            {
                if (s.clip == clip)
                {
                    return Start(s);
                }
            }
            AddClip(clip, clip.name);
            return Start(this[clip.name]);
        }

        // A name without a clip gets a placeholder state, as if the clip's art were there.
        public bool Play(string animation)
        {
            if (animation == null)
            {
                return false;
            }
            AnimationState s = this[animation];
            if (s == null)
            {
                // Unity's Play returns false for a name with no state; here it always plays and
                // returns true.
                s = new AnimationState(null, animation);
                m_States[animation] = s;
            }
            return Start(s);
        }

        private bool Start(AnimationState s)
        {
            s.time = 0f;
            m_Playing = s;
            return true;
        }

        public void Stop()
        {
            if (m_Playing != null)
            {
                m_Playing.time = 0f;
            }
            m_Playing = null;
        }

        public bool IsPlaying(string name)
        {
            return m_Playing != null && m_Playing.name == name;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            m_States[newName] = new AnimationState(clip, newName);
        }

        public void CrossFade(string animation, float fadeLength)
        {
            // fadeLength is ignored here: the new state starts at once at full weight.
            Play(animation);
        }

        // The playing state's time runs on; a clip that does not loop stops at its end.
        internal override void EngineUpdate()
        {
            if (m_Playing == null)
            {
                return;
            }
            m_Playing.time += Time.deltaTime * m_Playing.speed;
            // A wrapMode of 0 (Unity's WrapMode.Default, which defers to the clip) counts as not
            // looping here, so such a state stops at its end.
            if (m_Playing.wrapMode != WrapMode.Loop && m_Playing.time >= m_Playing.length)
            {
                Stop();
            }
        }
    }
}
