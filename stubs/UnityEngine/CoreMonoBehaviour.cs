// Stand-in for the Unity engine (UnityEngine): MonoBehaviour with its messages (found by reflection
// by name, as Unity does), coroutines, Invoke/InvokeRepeating, and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: routine is null");
                return null;
            }
            if (!Host.IsRunning(this))
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(this, routine);
            Host.coroutines.Add(co);
            co.Advance();
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = CoreMessages.Find(GetType(), methodName);
            if (m == null || m.GetParameters().Length != 0 || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine;
            try
            {
                routine = (IEnumerator)m.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
            return StartCoroutine(routine);
        }

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new CoreInvoke(this, methodName, Host.now + time, -1f));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new CoreInvoke(this, methodName, Host.now + time, repeatRate));
        }

        public void CancelInvoke(string methodName)
        {
            Host.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        // What the coroutine waits for before its next step.
        internal int resumeFrame;
        internal double resumeTime;
        internal bool endOfFrame;
        internal int endOfFrameFrame;
        internal AsyncOperation waitOp;
        internal Coroutine waitCo;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Ready()
        {
            return !endOfFrame && Host.frame >= resumeFrame && Host.now + 1e-5 >= resumeTime
                && (waitOp == null || waitOp.m_IsDone) && (waitCo == null || waitCo.done);
        }

        // Runs the coroutine up to its next yield.
        internal void Advance()
        {
            resumeFrame = 0;
            resumeTime = 0;
            endOfFrame = false;
            waitOp = null;
            waitCo = null;
            while (!done)
            {
                if (stack.Count == 0)
                {
                    done = true;
                    return;
                }
                IEnumerator top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    done = true;
                    return;
                }
                if (done)
                {
                    return;
                }
                if (!moved)
                {
                    stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    stack.Push((IEnumerator)y);
                    continue;
                }
                resumeFrame = Host.frame + 1;
                if (y is WaitForSeconds)
                {
                    resumeTime = Host.now + ((WaitForSeconds)y).seconds;
                }
                else if (y is WaitForEndOfFrame)
                {
                    endOfFrame = true;
                    endOfFrameFrame = Host.endOfFrameStarted == Host.frame ? Host.frame + 1 : Host.frame;
                }
                else if (y is AsyncOperation)
                {
                    waitOp = (AsyncOperation)y;
                }
                else if (y is Coroutine)
                {
                    waitCo = (Coroutine)y;
                }
                return;
            }
        }
    }

    internal sealed class CoreInvoke
    {
        internal readonly MonoBehaviour owner;
        internal readonly string method;
        internal double due;
        internal readonly float repeat;

        internal CoreInvoke(MonoBehaviour owner, string method, double due, float repeat)
        {
            this.owner = owner;
            this.method = method;
            this.due = due;
            this.repeat = repeat;
        }
    }

    // Finds and calls messages by name on a MonoBehaviour's class and its bases, whatever their access.
    internal static class CoreMessages
    {
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> cache =
            new Dictionary<Type, Dictionary<string, MethodInfo>>();

        internal static MethodInfo Find(Type type, string name)
        {
            Dictionary<string, MethodInfo> byName;
            if (!cache.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, MethodInfo>();
                cache[type] = byName;
            }
            MethodInfo found;
            if (byName.TryGetValue(name, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public
                    | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition
                        && (found == null || m.GetParameters().Length < found.GetParameters().Length))
                    {
                        found = m;
                    }
                }
            }
            byName[name] = found;
            return found;
        }

        // Calls the message if the class has it; false if it has none. Exceptions are logged.
        internal static bool Call(MonoBehaviour mb, string name, object arg, bool passArg)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null)
            {
                return false;
            }
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                if (!passArg && !ps[0].HasDefaultValue)
                {
                    Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name
                        + ": calling function " + name + " with no parameters but the function requires 1.");
                    return true;
                }
                args = new object[] { passArg ? arg : ps[0].DefaultValue };
            }
            try
            {
                object result = m.Invoke(mb, args);
                IEnumerator routine = result as IEnumerator;
                if (routine != null)
                {
                    // Any message that returns an IEnumerator is run here as a coroutine, Update
                    // and Awake included. Unity lets only Start and certain event messages be
                    // coroutines, and reports an error for an Update that is one.
                    mb.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            catch (ArgumentException e)
            {
                Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": " + e.Message);
            }
            return true;
        }

        internal static void Call(MonoBehaviour mb, string name)
        {
            Call(mb, name, null, false);
        }
    }
}
