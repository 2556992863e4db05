/*
 * Swaps this platform for its broken prefab; ExplosiveBarrel calls broke.
 */
using UnityEngine;

public class platformcollider : MonoBehaviour
{
    public GameObject broken;
    public void broke()
    {
        Instantiate(broken,transform.position,transform.rotation);
        Destroy(gameObject);
    }
}
