using UnityEngine;


/// <summary>
/// 由此对象衍生出来的子类可以在一个地方做到界面数据刷新。免得DoRefreshUI函数会被散落在程序各处。
/// </summary>
public class DirtyObject : MonoBehaviour 
{
    /// <summary>
    /// Starts true so the first Update refreshes once.
    /// </summary>
    protected  bool mIsDirty = true;
	
    /// <summary>
    /// 是否需要刷新
    /// </summary>
    public bool IsDirty
    {
        get { return mIsDirty; }
        set { mIsDirty = value; }
    }
	
    /// <summary>
    /// 强制设置界面需要刷新
    /// </summary>
    public void Dirty()
    {
        IsDirty = true;
    }

    /// <summary>
    /// 刷新执行函数
    /// </summary>
    protected virtual void OnDoRefresh()
    {

    }
	
    /// <summary>
    /// 在此基类里直接绑定Update，这样子类就无需重复这样做了。
    /// </summary>
    protected virtual void SuperUpdate()
    {
        if (mIsDirty)
        {
            OnDoRefresh();
            // Cleared after OnDoRefresh, so Dirty() called inside the refresh is lost, and several
            // calls in one frame give one refresh.
            mIsDirty = false;
        }
    }

	/// <summary>
	/// 绑定 Update Tick
	/// </summary>
	void Update () 
    {
        SuperUpdate();
	}
}
