using UnityEngine;

/// <summary>
/// A moving hostage that follows looping waypoints like Enemey, and sets the game-over flag when it
/// is shot.
/// </summary>
public class innocentrun : MonoBehaviour
{
    public Transform[] target;

    public Animator pla;

    public float plaspeed;

    public static bool isDestroyed;

    private int current;

    public GameObject Ragdoll;

    public GameObject bloodeffect;

    public GameObject innokill;

    public float rotationspeed;

    public void Start()
    {
        // The flag is static and shared with innocent, so each hostage clears it when it starts.
        innocent.isinnokill = false;
    }

    // Update is called once per frame
    private void Update()
    {//we move towards the target


        // Each waypoint counts as reached within 0.1 units, and MoveTowards never passes it.
        if (Vector3.Distance(transform.position, target[current].position) > 0.1f)
        {// yes we will move towards the 1st target set in scene view

            Vector3 pos = Vector3.MoveTowards(transform.position, target[current].position,
                                                        plaspeed * Time.deltaTime);

            GetComponent<Rigidbody>().MovePosition(pos);

            transform.LookAt(target[current].position);

        }
        else//now we move towards the 2nd target and in case there are more than 2
        { //we keep moving to next until it hits the last

            // The index wraps to the first waypoint after the last one. An empty array gives a
            // zero divisor.
            current = (current + 1) % target.Length;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Bullet"))
        {
            kill();
            // bulletcounter reads this flag and shows the game-over panel 1.5 seconds later.
            innocent.isinnokill = true;

            other.GetComponent<Rigidbody>().velocity = Vector3.zero;
          
            Instantiate(innokill, other.transform.position, other.transform.rotation);
            Destroy(Instantiate(bloodeffect, other.transform.position, other.transform.rotation), 1);
        }
    }

    /// <summary>
    /// Only a bullet reaches here, and unlike Enemey it leaves the enemy count unchanged.
    /// </summary>
    public void kill()
    {
        print("dead");
        gameObject.SetActive(false);

        sfx.instance.enemeydamage();

        Instantiate(Ragdoll, transform.position, transform.rotation);
    }
}
