/*
 * Tracks the rounds left and ends the level in failure or moves on. Gun decrements the static
 * ammoAmount and raises shoot, and Update then greys out one icon per round. Running out of rounds
 * with enemies left, or a hostage hit reported through innocent.isinnokill, brings up the
 * game-over panel. nextlevel and retry load scenes and count toward ads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class bulletcounter : MonoBehaviour
{
    public Image b1;

    public Image b2;

    public Image b3;

    public Image b4;

    public Image b5;

    public Image b6;

    public static int ammoAmount;

    public Text uitext;

    public static bool shoot;
    public GameObject gameover;

    public Sprite empty;

    private bool islost;

    void Start()
    {
        // There are eight rounds but six icons, so the first two shots empty none; after that b1
        // goes at 5 and b6 at 0.
        ammoAmount = 8;
        gameover.SetActive(false);

        print(SceneManager.sceneCountInBuildSettings);
    }

    
    void Update()
    {
        if (shoot == true)
        {

            if (ammoAmount == 5)
            {
                b1.sprite = empty;
            }

            if (ammoAmount == 4)
            {
                b2.sprite = empty;
            }

            if (ammoAmount == 3)
            {
                b3.sprite = empty;
            }

            if (ammoAmount == 2)
            {
                b4.sprite = empty;
            }

            if (ammoAmount == 1)
            {
                b5.sprite = empty;
            }

            if (ammoAmount == 0)
            {
                b6.sprite = empty;
            }

            if(uitext != null)
            {
                uitext.text = ammoAmount.ToString(); 
            }
            
        }


        // islost makes the loss coroutine start once, and it ends in the game-over panel three
        // seconds later if an enemy is still left.
        if (ammoAmount == 0 & enemeymoniter.enemiesLeft >= 1 && !islost)
        {
            islost = true;
            StartCoroutine(lost());
        }

        if (innocent.isinnokill==true)
        {
            // Clearing the flag queues wait once for each hostage shot.
            innocent.isinnokill = false;
            Invoke("wait", 1.5f);
        }
    }

    IEnumerator lost()
    {
        yield return new WaitForSeconds(3);

        // The last bullet may still have killed the last enemy on its way.
        if (enemeymoniter.enemiesLeft == 0)
        {
            yield break;
        }

        gameover.SetActive(true);

        LevelFailAds();

    }


    public void nextlevel()
    {
        // For example, with five scenes in the build, finishing index 4 gives 5, which wraps to 1,
        // so index 0 is never picked here. The saved value is the one levelloader reads.
        int level = SceneManager.GetActiveScene().buildIndex + 1;
        if(level >= SceneManager.sceneCountInBuildSettings)
        {
            level = 1;
        }
        PlayerPrefs.SetInt("level", level);
        print(level);
        SceneManager.LoadScene(level);

        print("next");

        AdManager.manager.ShowBannerVideoBtAd();
    }


    public void retry()
    {
        AdManager.manager.ShowBannerVideoBtAd();

        // Static fields keep their values across scene loads and are reset only by the Start
        // methods that set them, such as ammoAmount above.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    private void wait()
    {
        gameover.SetActive(true);

        sfx.instance.lost();
    }



    public void LevelFailAds()
    {
        // A failure counter kept across sessions: the third failure takes it from 2 to 3, which
        // shows the ad and resets it to 0.
        PlayerPrefs.SetInt("LevelFailAds", PlayerPrefs.GetInt("LevelFailAds", 0) + 1);

        if (PlayerPrefs.GetInt("LevelFailAds", 0) > 2)
        {
            AdManager.manager.ShowBannerVideoBtAd();

            PlayerPrefs.SetInt("LevelFailAds", 0);
        }
    }
}
