/*
 * Turns NGUI press, drag and double-click callbacks on this collider into events. On release it
 * raycasts from the main camera through the touch point. A hit on the Ground layer raises
 * OnTouchGround with the world point, and any other hit gets an OnMainTouchClick message unless a
 * drag happened. Drag deltas are scaled by the UI root's pixelSizeAdjustment.
 */
using UnityEngine;

public class MainTouch : MonoBehaviour
{
	public delegate void EventTouch ();
	public event EventTouch OnTouchEnd;
	public event EventTouch OnTouchBegin;

	public delegate void EventTouchGround (Vector3 touchPosInWorld);
	public event EventTouchGround OnTouchGround;

	public delegate void EventMoving (Vector2 deltaInNgui);
	public event EventMoving OnMoving;
	
	protected UIRoot mRoot;
	
	/// <summary>
	/// OnDrag sets this and each press clears it, so a drag suppresses the click message on release
	/// but not the ground event.
	/// </summary>
	protected bool mIsMoved;
	
	void Start(){
		mRoot = GameObject.Find ("UI Root").GetComponent<UIRoot>();
	}
	
	public void Enable(bool b){
		GetComponent<BoxCollider>().enabled = b;
	}
	
	protected bool Ray2Go(out RaycastHit hit){
		Ray ray = Camera.main.ScreenPointToRay(UICamera.currentTouch.pos);
		return Physics.Raycast(ray, out hit);
	}
	
	void OnPress (bool isPressed)
	{
		if(isPressed){ // begin event
			mIsMoved = false;
			if(OnTouchBegin != null){
				OnTouchBegin();
			}
		} else { // end step
			RaycastHit hit;
			if(Ray2Go(out hit) ){
				if(LayerMask.LayerToName(hit.collider.gameObject.layer).Equals("Ground")){
					if(OnTouchGround != null){
						OnTouchGround(hit.point);
					}
				} else if(!mIsMoved){
					hit.collider.gameObject.SendMessage("OnMainTouchClick", SendMessageOptions.DontRequireReceiver);
				}
			}
			
			if(OnTouchEnd != null){
				OnTouchEnd();
			}
		}
	}
	
	void OnDrag (Vector2 delta)
	{
		mIsMoved = true;
		if(OnMoving != null){
			OnMoving(delta * mRoot.pixelSizeAdjustment);
		}
	}
	
	void OnDoubleClick(){
		RaycastHit hit;
		if(Ray2Go(out hit) ){
			hit.collider.gameObject.SendMessage("OnMainTouchDoubleClick", SendMessageOptions.DontRequireReceiver);
		}
	}
}
