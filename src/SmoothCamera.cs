/**
 * 跟随camera，比如子弹追踪的镜头
 */
using UnityEngine;



[RequireComponent(typeof(Camera))]
public class SmoothCamera : MonoBehaviour
{
    public GameObject Target = null;

    /// 相机位置 = 角色位置 + 升高 + 后退
    public float Height = 3;           ///< 升高
    public float Rise = 0;              ///< 局部升高y
    public float Distance = 5;          ///< 后退

    public float HeightAdvance = 1;    ///< 升高平滑系数
    public float AngleAdvance = 1;     ///< 水平角度平滑系数
    public float DistanceAdvance = 3;  ///< 后退平滑系数

    /// <summary>
    /// These carry the smoothed yaw and distance from frame to frame.
    /// </summary>
    protected float mLastRotateY = 0;
    protected float mLastDistance = 0;


    /// <summary>
    /// Places the camera straight away at the target-based position with no smoothing and seeds the
    /// smoothed values. Call it after setting Target, or LateUpdate will ease in from distance 0
    /// and yaw 0.
    /// </summary>
    public void Init()
    {
        transform.position = Target.transform.position + Vector3.up.normalized * Height;
        transform.position -= Quaternion.Euler(0, Target.transform.rotation.eulerAngles.y, 0) * Vector3.forward * Distance;
        transform.LookAt(Target.transform.position + Vector3.up.normalized * Rise);
        mLastRotateY = Target.transform.rotation.eulerAngles.y;
        mLastDistance = Distance;
    }



    void LateUpdate()
    {
        if (!Target)
            return;

        // distance
        mLastDistance = Mathf.Lerp(mLastDistance, Distance, Time.deltaTime * DistanceAdvance);

        // height
        float height = Target.transform.position.y + Height;
        // Eases the camera's world y toward the target's y plus Height, then turns it back into an
        // offset above the target. With HeightAdvance 1 and deltaTime 0.02, it closes 2% of the
        // gap each frame.
        height = Mathf.Lerp(transform.position.y, height, HeightAdvance * Time.deltaTime);
        height -= Target.transform.position.y;

        // angle
        float angle = Target.transform.rotation.eulerAngles.y;
        // LerpAngle takes the shorter way across the 0/360 wrap, so a turn from 350 to 10 degrees
        // goes through 0.
        angle = Mathf.LerpAngle(mLastRotateY, angle, AngleAdvance * Time.deltaTime);
        mLastRotateY = angle;

        // 位置
        transform.position = Target.transform.position + Vector3.up.normalized * height;
        transform.position -= Quaternion.Euler(0, angle, 0) * Vector3.forward * mLastDistance;
        transform.LookAt(Target.transform.position + Vector3.up.normalized * Rise);
    }
    
}
