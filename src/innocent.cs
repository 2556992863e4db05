/*
 * A hostage. When a Bullet enters its trigger, it is replaced by a ragdoll and raises the static
 * isinnokill, which bulletcounter turns into the game-over panel.
 */
using UnityEngine;

public class innocent : MonoBehaviour
{
    
    public GameObject bloodeffect;

    public GameObject innoragdoll;

    public GameObject innokill;

    public static bool isinnokill;
    public void Start()
    {
        isinnokill = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Bullet"))
        {
            kill();
            isinnokill = true;

            other.GetComponent<Rigidbody>().velocity = Vector3.zero;
            
            Destroy(other.gameObject,0.5f);

            Instantiate(innokill, other.transform.position, other.transform.rotation);
            Destroy(Instantiate(bloodeffect, other.transform.position, other.transform.rotation), 1);

            

        }
    }

    public void kill()
    {
        Destroy(gameObject);       

        // Destroy takes effect after the current frame, so transform can still be read here.
        Instantiate(innoragdoll, transform.position, transform.rotation);
    }
}
