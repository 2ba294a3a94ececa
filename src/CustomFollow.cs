using UnityEngine;

/// <summary>
/// Camera script of the main street: the camera follows the x of player, kept between the limits
/// given by SetCameraLimit. With no player the camera stays where it is (the street is panned by
/// hand).
/// </summary>
public class CustomFollow : MonoBehaviour
{
    public GameObject player;
    /// <summary>
    /// How fast the camera catches up with the player (per second).
    /// </summary>
    public float smooth = 5f;

    protected float mLimitRight = float.MaxValue;
    protected float mLimitLeft = float.MinValue;

    public void SetCameraLimit(float right, float left)
    {
        mLimitRight = right;
        mLimitLeft = left;
    }

    void LateUpdate()
    {
        if (player == null)
        {
            return;
        }
        Vector3 pos = transform.position;
        float x = Mathf.Lerp(pos.x, player.transform.position.x, Mathf.Min(1f, smooth * Time.deltaTime));
        pos.x = Mathf.Clamp(x, mLimitLeft, mLimitRight);
        transform.position = pos;
    }
}
