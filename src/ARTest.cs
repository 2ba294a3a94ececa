/*
 * Lets a touch drag a character model across a surface, using rays cast from the main camera
 * through the NGUI touch position. Awake takes the touch relay from the child "Quad" and the
 * animator from "CH_01", then subscribes one handler per touch phase. Touch begin reselects the
 * model if a collider named "CH_01" is under the finger. Moving places the model where the ray
 * meets the "Quad" collider. Touch end plays a closing animation.
 */
using DG.Tweening;
using UnityEngine;

public class ARTest : MonoBehaviour
{
    protected NGUIEventDelegate touchEvent;
    protected GameObject mDog;
    protected CustomAnimator mAnimator;
    public Vector3 offect = Vector3.zero;

    void Awake()
    {
        touchEvent = WJUtils.FindComponent<NGUIEventDelegate>(gameObject, "Quad");
        mAnimator = WJUtils.FindComponent<CustomAnimator>(gameObject, "CH_01");
        // The animator's object is the default drag target, so moving works even if touch begin
        // hits nothing.
        mDog = mAnimator.gameObject;
        Debug.Log("3#" + touchEvent.name);
        touchEvent.OnTouchBegin += OnTouchBegin;
        touchEvent.OnMoving += OnTouchMoving;
        touchEvent.OnTouchEnd += OnTouchEnd;
    }

    protected void OnTouchBegin(NGUIEventDelegate sender)
    {
        Vector3 pos = UICamera.currentTouch.pos;
        Ray ray = Camera.main.ScreenPointToRay(pos);
        RaycastHit[] hits = Physics.RaycastAll(ray);
        for (int i = 0; i < hits.Length; i++)
        {
            Debug.Log("AAAAA: " + hits[i].collider.name);
            // RaycastAll results are not sorted by distance, so if several colliders carry this
            // name, the last one in the array wins.
            if (hits[i].collider.name.Equals("CH_01"))
            {
                mDog = hits[i].collider.transform.gameObject;
                Debug.Log("1#" + mDog.name);
            }
        }
    }

    protected void OnTouchMoving(NGUIEventDelegate sender)
    {
        Vector3 pos = UICamera.currentTouch.pos;
        Ray ray = Camera.main.ScreenPointToRay(pos);
        RaycastHit[] hits = Physics.RaycastAll(ray);
        for (int i = 0; i < hits.Length; i++)
        {
            
            if (hits[i].collider.name.Equals("Quad"))
            {
                Debug.Log("2#");
                if (mDog != null)
                {
                    // offect is added in world units to the hit point on the surface.
                    mDog.transform.position = hits[i].point + offect;
                    if (mAnimator.IsPlaying("puppy_idle", 0))
                    {
                        mAnimator.PlayAnimation("test", 1);
                    }
                }
            }

        }
    }

    protected void OnTouchEnd(NGUIEventDelegate sender)
    {
        Vector3 pos = UICamera.currentTouch.pos;
        mAnimator.PlayAnimation("test", 100);
        Ray ray = Camera.main.ScreenPointToRay(pos);
        RaycastHit[] hits = Physics.RaycastAll(ray);

        bool endOnDogNail = false;
        for (int i = 0; i < hits.Length; i++)
        {
            if (hits[i].collider.name.StartsWith("CH_DogNail_0"))
            {
                endOnDogNail = true;
                Vector3 position = hits[i].point;
                Quaternion rotation = Quaternion.LookRotation(hits[i].normal);
            }
        }

        if (!endOnDogNail)
        {
        }
    }
}
