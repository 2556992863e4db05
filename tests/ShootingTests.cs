/*
 * Checks the scope, the shot and its lockout, the ammo and its icons, the slow-motion last shot,
 * and the loss after the last missed round. It presses, drags and releases through Program.Do,
 * then reads the cameras, the time scale, the bullet body and the ammo counter.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShootingTests : Play
{
    [Fact]
    public void AimedShotKillsTheEnemy()
    {
        Level();
        ShootAt("enemy");
        WaitFor(() => !Shown("enemy"));

        // One hit leaves ragdoll, skull and blood copies, and prints an impact sound and a light
        // haptic pulse.
        Assert.True(Shown("ragdoll(Clone)") && Shown("skull(Clone)") && Shown("blood(Clone)"));
        Assert.Contains("sound impact", Printed);
        Assert.Contains("haptic Light", Printed);
        // The blood copy is destroyed within about a second.
        Do("wait 1.05");
        Assert.Null(Find("blood(Clone)"));
        // From 8 rounds one shot leaves 7, and the enemy counter drops from 3 to 2.
        Assert.Equal(7, bulletcounter.ammoAmount);
        Assert.Equal("2", Find("enemy counter").GetComponent<Text>().text);
    }

    [Fact]
    public void HoldingScopesDraggingAimsReleasingFiresAndReloads()
    {
        Level();
        Do("press");
        Assert.True(Shown("scope view") && Shown("bullet panel"));
        Assert.False(Shown("weapon camera"));
        // Holding zooms the field of view to 15 and hides the weapon camera.
        Assert.Equal(15, Camera.main.fieldOfView);

        // Dragging 10 to the right turns the aim by 10 degrees. Forward x is then sin 10, about
        // 0.174, and the bullet's x speed is ten times that, about 1.74.
        Do("drag 10 0", "release");
        Vector3 aim = Camera.main.transform.forward;
        Assert.Equal(Sin(10), aim.x, 3);
        Assert.Equal(aim.x * 10, Find("bullet(Clone)").GetComponent<Rigidbody>().velocity.x, 3);
        Assert.Contains("sound shoot", Printed);
        Assert.Equal(7, bulletcounter.ammoAmount);

        // No new shot while the two-second lockout lasts.
        Do("press", "release");
        Assert.Equal(7, bulletcounter.ammoAmount);

        // By 1.8 seconds the scope has closed: the view is back to 60, the aim points straight
        // ahead, the weapon camera and a shell copy are shown, and the reload sound is printed.
        // The lockout ends by 2.0, when the next shot takes ammo to 6.
        Do("wait 1.8");
        Assert.Equal(60, Camera.main.fieldOfView);
        Assert.Equal(0, Camera.main.transform.forward.x, 3);
        Assert.True(Shown("weapon camera") && Shown("shell(Clone)"));
        Assert.Contains("sound reload", Printed);

        Do("wait 0.2", "press", "release");
        Assert.Equal(6, bulletcounter.ammoAmount);
    }

    /// <summary>
    /// Sine of an angle given in degrees, converted to radians through pi/180.
    /// </summary>
    static float Sin(float degrees) => (float)System.Math.Sin(degrees * System.Math.PI / 180);

    [Fact]
    public void ShotAtTheLastEnemyRidesTheBulletInSlowMotion()
    {
        Level();
        // Killing both idle enemies makes the walking enemy the last one, and with one round left
        // this shot is the final round.
        Find("idle enemy").GetComponent<idleenemey>().idlekill();
        Find("idle enemy 2").GetComponent<idleenemey>().idlekill();
        Gun gun = Find("player").GetComponent<Gun>();
        bulletcounter.ammoAmount = 1;
        ShootAt("enemy");

        // On the last shot time runs at 0.4, the follow camera rides the bullet, and the gun speed
        // drops to 25.
        Assert.Equal(0.4f, Time.timeScale);
        Assert.False(Shown("main camera"));
        Assert.Same(Find("bullet(Clone)").transform, Find("follow camera").transform.parent);
        Assert.Equal(25, gun.Speed);

        // Slow motion ends between 1.7 and 1.8 seconds and the main camera returns. The gun speed
        // is back to 100 a tenth of a second later.
        Do("wait 1.7");
        Assert.Equal(0.4f, Time.timeScale);
        Do("wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("main camera"));
        Assert.False(Shown("follow camera"));
        Do("wait 0.1");
        Assert.Equal(100, gun.Speed);

        // That last round killed the last enemy: a win, and no loss.
        Do("wait 4.5");
        Assert.True(Shown("win panel"));
        Assert.False(Shown("game over"));
    }

    [Fact]
    public void AmmoIconsEmptyFromFiveDownAndTheLastMissLoses()
    {
        Level();
        // Two shots, each followed by a wait past the two-second lockout, bring 8 rounds to 6. The
        // first icon is still full at 6 and empties only at 5.
        Do("press", "release", "wait 2.1", "press", "release", "wait 2.1");
        Assert.Equal("round", Find("ammo icon 1").GetComponent<Image>().sprite.name);
        Assert.Equal("6", Find("ammo text").GetComponent<Text>().text);

        Do("press", "release", "wait 2.1");
        Assert.Equal("empty", Find("ammo icon 1").GetComponent<Image>().sprite.name);
        Assert.Equal("5", Find("ammo text").GetComponent<Text>().text);

        // Two failures before, so this one plays an ad.
        PlayerPrefs.SetInt("LevelFailAds", 2);
        // With one round left, the miss must lose between 2.9 and 3.1 seconds, and as the third
        // failure it shows one ad.
        bulletcounter.ammoAmount = 1;
        Do("press", "release", "wait 2.9");
        Assert.Equal("empty", Find("ammo icon 6").GetComponent<Image>().sprite.name);
        Assert.False(Shown("game over"));
        Do("wait 0.2");
        Assert.True(Shown("game over"));
        Assert.Equal(1, AdManager.manager.shown);
    }
}
