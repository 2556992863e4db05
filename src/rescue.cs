using UnityEngine;

/// <summary>
/// Shows the hostages once every enemy is gone.
/// </summary>
public class rescue : MonoBehaviour
{
    public GameObject hostages;

    public GameObject winpanel;
    // Start is called before the first frame update
    public void Start()
    {
        hostages.SetActive(false);
        winpanel.SetActive(false);
    }

    // Update is called once per frame
    public void Update()
    {
        if(enemeymoniter.enemiesLeft == 0)
        {
            // The loop runs the same activation three times, with the same effect as running it
            // once.
            for (int i = 0; i < 3; i++)
            {
                hostages.SetActive(true);
            }
        }
    }
}
