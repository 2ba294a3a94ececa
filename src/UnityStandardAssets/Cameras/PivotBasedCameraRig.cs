using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public abstract class PivotBasedCameraRig : AbstractTargetFollower
    {
        // This script is designed to be placed on the root object of a camera rig,
        // comprising 3 gameobjects, each parented to the next:

        // 	Camera Rig
        // 		Pivot
        // 			Camera

        protected Transform m_Cam;                  // the transform of the camera
        protected Transform m_Pivot;                // the point at which the camera pivots around
        protected Vector3 m_LastTargetPosition;     // 上一个目标位置
        protected virtual void Awake()
        {
            // Takes the first child Camera and uses its parent as the pivot, matching the layout
            // above. Throws if there is no child Camera.
            m_Cam = GetComponentInChildren<Camera>().transform;
            m_Pivot = m_Cam.parent;
        }
    }
}
