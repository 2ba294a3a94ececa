using UnityEngine;

/// <summary>
/// Idle timer: while enabled it counts frame time and raises OnTrigger once intervalTime has
/// passed. Each run is one-shot: the timer turns itself off before raising OnTrigger, and the
/// handlers turn it back on. Any assignment to isEnable restarts the count, so callers set it
/// to true on user interaction to postpone the idle.
/// </summary>
public class RandomIdleController : MonoBehaviour
{
    public event ED_Void OnTrigger;

    public float intervalTime = 10f;

    public float currentTime = 0f;

    private bool mIsEnable;

    public bool isEnable
    {
        get
        {
            return mIsEnable;
        }
        set
        {
            currentTime = 0f;
            mIsEnable = value;
        }
    }

    void Update()
    {
        if (!mIsEnable)
        {
            return;
        }
        currentTime += Time.deltaTime;
        if (currentTime >= intervalTime)
        {
            isEnable = false;
            if (OnTrigger != null)
            {
                OnTrigger();
            }
        }
    }
}
