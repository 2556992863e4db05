/*
 * A stationary enemy that dies the same way Enemey does: through a Bullet, deadlyroll or redrod
 * trigger, or through ExplosiveBarrel calling idlekill directly. idlekill counts down through
 * enemeymoniter, hides the object, plays the impact sound and leaves a ragdoll; unlike Enemey, it
 * plays no haptic pulse.
 */
using UnityEngine;

public class idleenemey : MonoBehaviour
{
    public GameObject idleragdoll;

    public GameObject bloodeffect;

    public GameObject skulleffect;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Bullet"))
        {
            idlekill();

            // Only a Bullet is stopped; the other tagged objects keep moving.
            other.GetComponent<Rigidbody>().velocity = Vector3.zero;
            Instantiate(skulleffect, other.transform.position, other.transform.rotation);
            // The blood effect is removed after one second, while the skull effect stays in the
            // scene.
            Destroy(Instantiate(bloodeffect, other.transform.position, other.transform.rotation), 1);
        }

        if (other.gameObject.CompareTag("deadlyroll"))
        {
            idlekill();

            Instantiate(skulleffect, other.transform.position, other.transform.rotation);
            Destroy(Instantiate(bloodeffect, other.transform.position, other.transform.rotation), 1);
        }

        if (other.gameObject.CompareTag("redrod"))
        {
            idlekill();


            Instantiate(skulleffect, other.transform.position, other.transform.rotation);
            Destroy(Instantiate(bloodeffect, other.transform.position, other.transform.rotation), 1);

        }
    }

    public void idlekill()
    {
        print("dead");

        enemeymoniter.enemiesLeft--;

        gameObject.SetActive(false);

        enemeymoniter.iskilled = true;

        sfx.instance.enemeydamage();

        Instantiate(idleragdoll, transform.position, transform.rotation);
    }
}
