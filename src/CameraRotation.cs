using UnityEngine;

/// <summary>
/// Turns the main camera by the drag while the scope is up. Gun sets both flags, and turns the
/// camera back after each shot.
/// </summary>
public class CameraRotation : MonoBehaviour
{
    public static bool isShoot;

    public static bool ScopeView;

    public float speed = 1f;

    void Update()
    {
        if (ScopeView)
        {
            // The drag across turns about the world's up axis, and the drag up and down tilts the
            // camera about its own right axis, so the two never roll it.
            transform.rotation = Quaternion.Euler(0, Input.GetAxis("Mouse X") * speed, 0) * transform.rotation
                                 * Quaternion.Euler(-Input.GetAxis("Mouse Y") * speed, 0, 0);
        }
    }
}
