/*
 * Turns the object every frame so its forward axis points the same way as the NGUI main camera's
 * forward axis; UpdateImmediate applies the turn at once.
 */
using UnityEngine;

public class BillBoardUICamera : MonoBehaviour
{
    void Update()
    {
        OnUpdate();
    }

    protected virtual void OnUpdate()
    {
        if (UICamera.mainCamera)
        {
            Vector3 pos = transform.position + UICamera.mainCamera.transform.forward;
            transform.LookAt(pos);
        }
    }

    /// <summary>
    /// 创建之后马上坐朝向计算
    /// </summary>
    public void UpdateImmediate()
    {
        OnUpdate();
    }
}
