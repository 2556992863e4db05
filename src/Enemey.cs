/*
 * Walks an enemy around a loop of waypoints and takes it out when a collider tagged Bullet,
 * deadlyroll or redrod enters its trigger. Update steps the Rigidbody toward target[current] and
 * moves to the next index once the enemy is within 0.1 of it. OnTriggerEnter sends every hit
 * through kill, which ExplosiveBarrel also calls. kill reports to enemeymoniter through its static
 * count and flag, plays a sound through sfx and leaves a ragdoll in place of the hidden enemy.
 */
using UnityEngine;

public class Enemey : MonoBehaviour

{
    public Transform[] target;

    public Animator enemey;

    public float Enemeyspeed;

    public static bool isDestroyed;

    private int current;

    public GameObject Ragdoll;

    public GameObject bloodeffect;

    public GameObject skulleffect;

    public float rotationspeed;

    private void Update()
    {//we move towards the target


        if (Vector3.Distance(transform.position, target[current].position) > 0.1f)
        {// yes we will move towards the 1st target set in scene view

            Vector3 pos = Vector3.MoveTowards(transform.position, target[current].position,
                                                        Enemeyspeed * Time.deltaTime);

            GetComponent<Rigidbody>().MovePosition(pos);

            transform.LookAt(target[current].position);

        }
        else//now we move towards the 2nd target and in case there are more than 2
        { //we keep moving to next until it hits the last

            // The modulo wraps the index, so with three waypoints it goes 0, 1, 2, 0 and the
            // patrol repeats.
            current = (current + 1) % target.Length;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Bullet"))
        {
            kill();

            // Only bullets are stopped here; deadlyroll and redrod objects keep moving after the
            // hit.
            other.GetComponent<Rigidbody>().velocity = Vector3.zero;
            Instantiate(skulleffect, other.transform.position, other.transform.rotation);
            Destroy(Instantiate(bloodeffect, other.transform.position, other.transform.rotation), 1);
            TapticPlugin.TapticManager.Impact(TapticPlugin.ImpactFeedback.Light);
        }

        if (other.gameObject.CompareTag("deadlyroll"))
        {
            kill();

            Instantiate(skulleffect, other.transform.position, other.transform.rotation);
            Destroy(Instantiate(bloodeffect, other.transform.position, other.transform.rotation), 1);
            TapticPlugin.TapticManager.Impact(TapticPlugin.ImpactFeedback.Light);
        }

        if (other.gameObject.CompareTag("redrod"))
        {
            kill();


            Instantiate(skulleffect, other.transform.position, other.transform.rotation);
            Destroy(Instantiate(bloodeffect, other.transform.position, other.transform.rotation), 1);
            TapticPlugin.TapticManager.Impact(TapticPlugin.ImpactFeedback.Light);
        }
    }

    public void kill()
    {
        print("dead");

        // enemeymoniter.Update recounts the active Enemey-tagged objects every frame, so this
        // decrement only holds until that recount.
        enemeymoniter.enemiesLeft--;

        gameObject.SetActive(false);

        enemeymoniter.iskilled = true;

        sfx.instance.enemeydamage();

        Instantiate(Ragdoll, transform.position, transform.rotation);
    }
}
