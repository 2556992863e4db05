/*
 * Moves the object's Rigidbody toward each target in turn, looping back to the first after the
 * last.
 */
using UnityEngine;
public class carmovement:MonoBehaviour {
public Transform[] target;
int current;
public float speed;
void Start () {
	
}

void Update () {
if(Vector3.Distance(transform.position,target [current].position)>0.1)
{
// Each step is speed times frame time and never overshoots the target.
Vector3 targetpointer=Vector3.MoveTowards(transform.position,target[current].position,speed*Time.deltaTime);
GetComponent<Rigidbody>().MovePosition(targetpointer);}
else
{
// Once within 0.1 units, the index advances; with 3 targets, index 2 wraps to 0.
current=(current+1)%target.Length;
}
}
}
