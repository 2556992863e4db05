using UnityEngine;

/// <summary>
/// The fired bullet. Gun sets isspcl when the shot at the last enemy gets the bullet camera.
/// </summary>
public class Bullet : MonoBehaviour
{
    public static bool isspcl;
}
