using UnityEngine;

/// <summary>
/// Moves a barrel along a looping waypoint path, the same way as Enemey but without turning it to
/// face the target.
/// </summary>
public class barelmove : MonoBehaviour
{
    public Transform[] target;

    public float Enemeyspeed;

    private int current;
    void Start()
    {
        
    }

    void Update()
    {
        if (Vector3.Distance(transform.position, target[current].position) > 0.1f)
        {// yes we will move towards the 1st target set in scene view

            Vector3 pos = Vector3.MoveTowards(transform.position, target[current].position,
                                                        Enemeyspeed * Time.deltaTime);

            GetComponent<Rigidbody>().MovePosition(pos);

        }
        else//now we move towards the 2nd target and in case there are more than 2
        { //we keep moving to next until it hits the last

            // The index wraps to zero after the last waypoint, and an empty array gives a zero
            // divisor.
            current = (current + 1) % target.Length;
        }
    }
}
