using UnityEngine;

/// <summary>
/// A ball hangs by a rope until a bullet cuts it.
/// </summary>
public class ropedestroy : MonoBehaviour
{
    public Rigidbody ball;

    public GameObject rope;
    // Start is called before the first frame update
    void Start()
    {
        // Gravity is held off so the ball stays put until the rope is cut.
        ball.useGravity = false;

        rope.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

   private void OnTriggerEnter(Collider other)
   {
        if(other.gameObject.CompareTag("Bullet"))
        {
            rope.SetActive(false);

            // Turning gravity on lets the ball drop and roll into anything below it.
            ball.useGravity = true;
        }
   }
}
