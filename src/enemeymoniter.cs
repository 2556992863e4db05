/*
 * Watches the enemy count and declares the win. Update recounts the active Enemey-tagged objects
 * every frame, which replaces the starting value of 10 and any decrements made by the kill
 * scripts. Once a kill has set iskilled, it shows the count, and at zero it starts the win panel
 * and sound after two seconds and counts toward an ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class enemeymoniter : MonoBehaviour
{
    public static int enemiesLeft;
    public GameObject Win;
    
    public GameObject slider;

    public static bool iskilled;

    public Text enemeycount;
    void Start()
    {
        enemiesLeft = 10;
        Win.SetActive(false);

        slider.SetActive(false);
    }

    
    void Update()
    {

            enemiesLeft = GameObject.FindGameObjectsWithTag("Enemey").Length;

        if (iskilled)
        {
            if (enemeycount != null)
            {
                enemeycount.text = enemiesLeft.ToString();
                print(enemiesLeft);
            }

            if (enemiesLeft == 0)
            {
                StartCoroutine(win());
                // Clearing iskilled keeps win from being started again on later frames.
                iskilled = false;
                LevelCompleteAds();
            }
        }
    }

    IEnumerator win()
    {
        yield return new WaitForSeconds(2);
        Win.SetActive(true);

        sfx.instance.win();
    }

    public void LevelCompleteAds()
    {
        PlayerPrefs.SetInt("LevelCompleteAds", PlayerPrefs.GetInt("LevelCompleteAds", 0) + 1);

        if (PlayerPrefs.GetInt("LevelCompleteAds", 0) > 2)
        {
            AdManager.manager.ShowBannerVideoBtAd();

            PlayerPrefs.SetInt("LevelCompleteAds", 0);
        }
    }
}
