/*
 * Relays touches as events: a click raises OnClick and then OnClickObj with this GameObject, and a
 * double click raises OnDoubleClick.
 */
using UnityEngine;

public class MainTouchEventDelegate : MonoBehaviour
{
	public delegate void ED_ClickObj(GameObject obj);

	public event ED_Void OnClick;

	public event ED_Void OnDoubleClick;

	public event MainTouchEventDelegate.ED_ClickObj OnClickObj;

	private void OnMainTouchClick()
	{
		if (this.OnClick != null)
		{
			this.OnClick();
		}
		if (this.OnClickObj != null)
		{
			this.OnClickObj(base.gameObject);
		}
	}

	private void OnMainTouchDoubleClick()
	{
		if (this.OnDoubleClick != null)
		{
			this.OnDoubleClick();
		}
	}
}
