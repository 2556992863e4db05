/*
 * Loads the saved level from the start screen and opens the privacy policy page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelloader : MonoBehaviour
{
    private int level;
    // Update is called once per frame
    void Update()
    {
       
    }

    public void TapToStart()
    {
        // With no saved level, or a saved level above the scene count, it falls back to build
        // index 2.
        level = PlayerPrefs.GetInt("level", 2);
        if(level > SceneManager.sceneCountInBuildSettings)
        {
            level = 2;
        }
        SceneManager.LoadScene(level);
    }

    public void PrivacyPolicy()
    {
        Application.OpenURL("https://studio.example/privacy-policy.html");
    }
}
