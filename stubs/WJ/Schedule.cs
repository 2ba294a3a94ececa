// Stand-in for the maker's WJ framework: Schedule (timers kept as components on their owner) and Scheduler (steps WJActions).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A timer component on its owner: it dies with the owner and pauses while the owner is inactive.
/// A schedule's name is its owner's name (as every component's), which stopScheduleByName compares.
/// </summary>
public class Schedule : MonoBehaviour
{
    /// <summary>Seconds between ticks (for scheduleOnce: the delay). 0 ticks every frame.</summary>
    public float interval;

    private ED_Void_F mCallback;
    private bool mOnce;
    private bool mRun = true;
    private float mElapsed;

    /// <summary>Setting false stops the schedule for good and removes the component.</summary>
    public bool Run
    {
        get
        {
            return mRun;
        }
        set
        {
            mRun = value;
            if (!mRun)
            {
                Destroy(this);
            }
        }
    }

    /// <summary>Runs callback once, delay seconds of frame time from now; it gets the elapsed time.</summary>
    public static Schedule scheduleOnce(GameObject target, ED_Void_F callback, float delay)
    {
        Schedule s = target.AddComponent<Schedule>();
        s.mCallback = callback;
        s.interval = delay;
        s.mOnce = true;
        return s;
    }

    /// <summary>Runs callback every interval seconds (0: every frame) while Run is true; it gets the time since the last tick.</summary>
    public static Schedule schedule(GameObject target, ED_Void_F callback, float interval = 0f)
    {
        Schedule s = target.AddComponent<Schedule>();
        s.mCallback = callback;
        s.interval = interval;
        return s;
    }

    public static void stopAllSchedule(GameObject target)
    {
        foreach (Schedule s in target.GetComponents<Schedule>())
        {
            s.Run = false;
        }
    }

    public static void stopScheduleByName(GameObject target, string name)
    {
        foreach (Schedule s in target.GetComponents<Schedule>())
        {
            if (s.name == name)
            {
                s.Run = false;
            }
        }
    }

    void Update()
    {
        if (!mRun)
        {
            return;
        }
        mElapsed += Time.deltaTime;
        if (mElapsed < interval)
        {
            return;
        }
        float elapsed = mElapsed;
        // Keeps the cadence of a repeating schedule: the time past the interval counts toward the next tick.
        mElapsed = interval > 0f ? mElapsed - interval : 0f;
        if (mOnce)
        {
            Run = false;
        }
        if (mCallback != null)
        {
            mCallback(elapsed);
        }
    }
}

/// <summary>
/// Steps the registered WJActions on the fixed (physics) tick, which the engine stand-in does not run:
/// each WJAction's FixedUpdate is called once for every Time.fixedDeltaTime of frame time.
/// WJAction is src's (GameUtils.cs), so it is taken here as the MonoBehaviour it is.
/// Lives on a hidden DontDestroyOnLoad object, recreated when destroyed.
/// </summary>
public class Scheduler : MonoBehaviour
{
    private static Scheduler sInstance;
    private static readonly Dictionary<System.Type, MethodInfo> sFixedUpdates = new Dictionary<System.Type, MethodInfo>();

    private readonly List<MonoBehaviour> mActions = new List<MonoBehaviour>();
    private float mAccumulated;

    public static Scheduler Instance
    {
        get
        {
            if (!sInstance)
            {
                GameObject go = new GameObject();
                go.name = "[WJ Scheduler]";
                DontDestroyOnLoad(go);
                sInstance = go.AddComponent<Scheduler>();
            }
            return sInstance;
        }
    }

    public void Add(MonoBehaviour action)
    {
        if (!mActions.Contains(action))
        {
            mActions.Add(action);
        }
    }

    public void Remove(MonoBehaviour action)
    {
        mActions.Remove(action);
    }

    void Update()
    {
        float step = Time.fixedDeltaTime;
        if (step <= 0f)
        {
            StepAll();
            return;
        }
        mAccumulated += Time.deltaTime;
        while (mAccumulated >= step)
        {
            mAccumulated -= step;
            StepAll();
        }
    }

    private void StepAll()
    {
        foreach (MonoBehaviour action in mActions.ToArray())
        {
            if (!action)
            {
                mActions.Remove(action);
            }
            else if (action.enabled && action.gameObject.activeInHierarchy)
            {
                MethodInfo fixedUpdate = FixedUpdateOf(action.GetType());
                if (fixedUpdate != null)
                {
                    fixedUpdate.Invoke(action, null);
                }
            }
        }
    }

    private static MethodInfo FixedUpdateOf(System.Type type)
    {
        MethodInfo method;
        if (!sFixedUpdates.TryGetValue(type, out method))
        {
            for (System.Type t = type; t != null && method == null; t = t.BaseType)
            {
                method = t.GetMethod("FixedUpdate", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
            }
            sFixedUpdates[type] = method;
        }
        return method;
    }
}
