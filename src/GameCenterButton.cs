/*
 * Registers a click handler on this object's UIButton during Awake, then hides the object in Start
 * so it begins inactive.
 */
using UnityEngine;

public class GameCenterButton : MonoBehaviour
{
	protected UIButton mGameCenterBtn;

    void Awake()
    {
        // Requires a UIButton on this same object; otherwise the next line throws on null.
        mGameCenterBtn = gameObject.GetComponent<UIButton>();
        mGameCenterBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnButtonClick)));
    }
    // Use this for initialization
    void Start()
	{
		gameObject.SetActive (false);
	}

	private void OnButtonClick()
	{
        
    }

}
