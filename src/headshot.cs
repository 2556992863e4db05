/*
 * A trigger on an enemy's head. On a Bullet hit it runs the same steps as Enemey.kill, but on the
 * separate enemey object, and adds a headshot effect and sound.
 */
using UnityEngine;

public class headshot : MonoBehaviour
{
    public GameObject headshoteffect;

    public GameObject Ragdoll;

    public GameObject enemey;

    public GameObject bloodeffect;


    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Bullet"))
        {
            Instantiate(headshoteffect, other.transform.position, other.transform.rotation);
            Instantiate(bloodeffect, other.transform.position, other.transform.rotation);

            print("dead");


            other.GetComponent<Rigidbody>().velocity = Vector3.zero;

            enemeymoniter.enemiesLeft--;

            // This hides the assigned enemey object, which need not be the object holding this
            // script.
            enemey.SetActive(false);

            enemeymoniter.iskilled = true;

            sfx.instance.hs();

            Instantiate(Ragdoll, enemey.transform.position, enemey.transform.rotation);
        }
    }

}
