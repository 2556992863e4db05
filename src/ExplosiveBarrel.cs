/*
 * Blows up a barrel when a Bullet or deadlyroll collider enters its trigger. Explosion swaps the
 * barrel for its effect and then checks a sphere of radius range three times. The first pass kills
 * Enemey components, the second breaks woodenbox, platformcollider and idleenemey objects, and the
 * last pushes every Rigidbody it finds outward with force.
 */
using UnityEngine;

public class ExplosiveBarrel : MonoBehaviour
{
    [SerializeField] private float range = 3f;
    public GameObject Barrel;

    public GameObject Explosioneffect;

    public GameObject boom;

    public float force;

    private void Awake()
    {
        Barrel.SetActive(true);
        Explosioneffect.SetActive(false);

    }

    public void Explosion()
    {
        Barrel.SetActive(false);

        Explosioneffect.SetActive(true);
        Instantiate(Explosioneffect, transform.position, transform.rotation);

        // Enemey kills go through Enemey.kill, so the count, the sound and the ragdoll follow the
        // same path as a direct hit.
        foreach (Collider cl in Physics.OverlapSphere(transform.position, range))
        {
            if (cl.GetComponent<Enemey>() != null)
            {
                cl.GetComponent<Enemey>().kill();
            }
        }

        foreach (Collider cl in Physics.OverlapSphere(transform.position, range))
        {
            woodenbox box = cl.GetComponent<woodenbox>();
            if (box != null)
            {
                box.destruct();
            }

            platformcollider platform = cl.GetComponent<platformcollider>();

            if (platform != null)
            {
                platform.broke();
            }

            idleenemey idle = cl.GetComponent<idleenemey>();

            if(idle!=null)
            {
                idle.idlekill();
            }
        }


        foreach (Collider cl in Physics.OverlapSphere(transform.position, range))
        {
            Rigidbody rb = cl.GetComponent<Rigidbody>();

            if (rb != null)
            {
                // AddExplosionForce weakens with distance and reaches zero at range, the same
                // radius the sphere query uses.
                rb.AddExplosionForce(force, transform.position, range);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        print(other.tag);

        if (other.gameObject.CompareTag("Bullet"))
        {
            print("sss");
            Explosion();

            other.GetComponent<Rigidbody>().velocity = Vector3.zero;
            // The bullet is stopped and then removed after three seconds, sooner than the
            // six-second cleanup Gun sets.
            Destroy(other.gameObject, 3);

            Instantiate(boom, other.transform.position, other.transform.rotation);

        }

        if (other.gameObject.CompareTag("deadlyroll"))
        {
            Explosion();

            Instantiate(boom, other.transform.position, other.transform.rotation);           
        }

        

    }

    private void OnDrawGizmos()
    {
        // Draws the blast radius in the Scene view only; it has no effect during play.
        Gizmos.DrawWireSphere(transform.position, range);
    }
}
