/*
 * Checks the title screen, the frozen intro, the level buttons and ad pacing. It clicks named
 * buttons and steps time through Program.Do, then reads the active scene's build index,
 * PlayerPrefs and the ad count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Build index of the scene loaded now.
    /// </summary>
    static int Scene => SceneManager.GetActiveScene().buildIndex;

    [Fact]
    public void StartLoadsIndexTwoFirstThenTheSavedLevelAfterARestart()
    {
        // PlayerPrefs start empty, so the first start goes to index 2.
        Do("click TapToStart");
        Assert.Equal(2, Scene);
        Do("click nextlevel");

        // Restarting the program keeps the prefs file, so the level saved by the nextlevel click
        // picks the scene.
        Program.Start();
        Do("click TapToStart");
        Assert.Equal(1, Scene);

        // A stored level of 4 should load index 2.
        PlayerPrefs.SetInt("level", 4);
        Program.Start();
        Do("click TapToStart");
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void PrivacyButtonOpensThePolicyPage()
    {
        Do("click PrivacyPolicy");

        Assert.Contains("open https://studio.example/privacy-policy.html", Printed);
    }

    [Fact]
    public void IntroStaysFrozenUntilTheFirstTap()
    {
        // With tap false the intro stays frozen, and timeScale is still 0 after a second of
        // waiting.
        Level(tap: false);
        Do("wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("info") && Shown("panel") && Shown("start hint"));

        Do("press");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("info") || Shown("panel"));
        // That tap takes no shot.
        Do("release");
        Assert.Equal(8, bulletcounter.ammoAmount);
        // The start hint lasts two seconds after the tap: it is shown at 1.9 and gone at 2.0.
        Do("wait 1.9");
        Assert.True(Shown("start hint"));
        Do("wait 0.1");
        Assert.False(Shown("start hint"));
    }

    [Fact]
    public void NextLevelWrapsToOneAndRetryReloadsEachWithAnAd()
    {
        Level();
        // From index 2 the next level wraps to index 1, while the saved level number keeps
        // climbing.
        Do("click nextlevel");
        Assert.Equal(1, Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Do("click nextlevel");
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal(2, AdManager.manager.shown);

        // The short waits let each scene load. The press and release spend one round, and retry
        // must reload index 2 with ammo back at 8 and one more ad.
        Do("wait 0.05", "press", "release", "click retry", "wait 0.05");
        Assert.Equal(2, Scene);
        Assert.Equal(8, bulletcounter.ammoAmount);
        Assert.Equal(3, AdManager.manager.shown);
    }

    [Fact]
    public void AdsPlayOnEveryThirdFailureAndEveryThirdWin()
    {
        Level();
        bulletcounter failures = Find("ammo").GetComponent<bulletcounter>();
        enemeymoniter wins = Find("enemy monitor").GetComponent<enemeymoniter>();
        // Two failures and two wins show no ad. The third of each shows one, and a fourth failure
        // shows none, so the two counts run separately.
        failures.LevelFailAds();
        failures.LevelFailAds();
        wins.LevelCompleteAds();
        wins.LevelCompleteAds();
        Assert.Equal(0, AdManager.manager.shown);

        failures.LevelFailAds();
        Assert.Equal(1, AdManager.manager.shown);
        wins.LevelCompleteAds();
        Assert.Equal(2, AdManager.manager.shown);
        failures.LevelFailAds();
        Assert.Equal(2, AdManager.manager.shown);
    }
}
