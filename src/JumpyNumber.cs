/*
 * Makes a UILabel count toward ResultValue in steps, rewriting the text with the prefix and suffix
 * every TickTime seconds.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class JumpyNumber : MonoBehaviour
{
    public float TickTime = 0.1f;                               // 每次跳动的间隔时间
    public float JumpyFactor = 0.2f;                            // 跳动因子

    public string PrefixStr = string.Empty;
    public string SuffixStr = string.Empty;
    public int ResultValue = 0;

    protected int mValue = 0;
    protected float mTickDelta = 0.0f;
    protected UILabel mValueLab = null;

    void Start()
    {
        mValueLab = this.GetComponent<UILabel>();

        // If the target differs from the start value, the label is first written by the first step
        // in Update.
        if(ResultValue == mValue)
        {
            mValueLab.text = PrefixStr + mValue.ToString() + SuffixStr;
        }
    }

    void Update()
    {
        mTickDelta += Time.deltaTime;
        if(mTickDelta > TickTime)
        {
            mTickDelta = 0.0f;
            if (ResultValue != mValue)
            {
                int delta = (ResultValue - mValue);
                // The step is a JumpyFactor share of the gap, with a minimum of 1: going from 0 to
                // 100 at 0.2, the value reads 20, 36, 48, and so on, and the steps drop to 1 once
                // the gap is under 5.
                int shouldDelta = Mathf.Max(1, (int)(Mathf.Abs(delta) *  JumpyFactor));
                // Mathf.Abs on an int returns an int, so this integer division gives the sign as
                // +1 or -1.
                shouldDelta *= (int)(delta / Mathf.Abs(delta));
                mValue += shouldDelta;
                mValueLab.text = PrefixStr + mValue.ToString() + SuffixStr;

                if(Common.IsPlaySoundEffect(string.Empty))
                {
                    Common.PlaySoundEffect(string.Empty);
                }
            }
        }
    }

	public void SetCurValue(int v)
	{
		mValue = v;
		mValueLab.text = PrefixStr + mValue.ToString() + SuffixStr;
	}
}
