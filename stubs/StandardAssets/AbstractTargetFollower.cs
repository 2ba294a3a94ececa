// Stand-in for Unity Standard Assets (UnityStandardAssets.Cameras): the base of camera rigs that follow a target.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public abstract class AbstractTargetFollower : MonoBehaviour
    {
        protected abstract void FollowTarget(float deltaTime);
    }
}
