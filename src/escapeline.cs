/*
 * Shows the lost panel when any Enemey-tagged collider reaches this trigger; the panel is hidden
 * at start.
 */
using UnityEngine;


public class escapeline : MonoBehaviour
{
    public GameObject lostpanel;
    void Start()
    {
        lostpanel.SetActive(false);
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Enemey"))
        {
            lostpanel.SetActive(true);
        }
    }
}
