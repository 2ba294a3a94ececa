/*
 * Keeps an open or closed flag and routes Switch, ForceOpen and ForceClose to the overridable Open
 * and Close hooks.
 */
using UnityEngine;

public abstract class ICheck : MonoBehaviour {

    protected bool check;
	
	public virtual void Switch()
    {
        if (!check)
        {
            Open();
        }
        else
        {
            Close();
        }
        // The flag flips after the hook runs, so inside Open it still reads closed.
        check = !check;
    }

    protected virtual void Open()
    {

    }

    protected virtual void Close()
    {

    }

	/// <summary>
	/// 当且仅当当前状态为关时，才会打开
	/// </summary>
	public void ForceOpen()
	{
		if (!check)
		{
			Open();
			check = !check;
		}
	}

	/// <summary>
	/// 当且仅当当前状态为开时，才会关闭
	/// </summary>
	public void ForceClose()
	{
		if (check)
		{
			Close();
			check = !check;
		}
	}
}
