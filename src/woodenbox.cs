/*
 * A breakable box that hides originalbox and shows brokenbox when a Bullet or deadlyroll enters
 * its trigger, or when ExplosiveBarrel calls destruct.
 */
using UnityEngine;

public class woodenbox : MonoBehaviour
{
    public GameObject originalbox;

    public GameObject brokenbox;

    public void Start()
    {
        // Start sets the initial state only when both objects are assigned.
        if(originalbox && brokenbox)
        {
            originalbox.SetActive(true);

            brokenbox.SetActive(false);
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Bullet"))
        {
            destruct();
        }

        if (other.gameObject.CompareTag("deadlyroll"))
        {
            destruct();
        }
    }

    public void destruct()
    {
        originalbox.SetActive(false);

        brokenbox.SetActive(true);
    }
}
