/*
 * Plays the level and checks how enemies die and how it ends. Each test enters the level, then
 * kills or spares targets by a shot or a tagged hazard dropped on them. It then advances time and
 * reads what is shown, what is printed, the enemy counter, the ammo and the ad count.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyTests : Play
{
    [Fact]
    public void HeadHitboxKillsWithTheHeadshotSound()
    {
        Level();
        ShootAt("enemy head");
        // WaitFor runs 1/60-second frames until the enemy is hidden and fails after 600 frames,
        // because the bullet needs flight time.
        WaitFor(() => !Shown("enemy"));

        Assert.Contains("sound headshot", Printed);
        Assert.True(Shown("headshot effect(Clone)"));
    }

    [Theory]
    [InlineData("enemy", "deadlyroll")]
    [InlineData("enemy", "redrod")]
    [InlineData("idle enemy 2", "Bullet")]
    [InlineData("idle enemy 2", "deadlyroll")]
    [InlineData("idle enemy 2", "redrod")]
    public void EachHitTagKills(string enemy, string tag)
    {
        Level();
        // Hit puts a gravity-free body with the tag at the enemy's position and waits 0.05
        // seconds, so the kill depends on the tag alone, with no aiming.
        Hit(enemy, tag);

        Assert.False(Shown(enemy));
        Assert.True(Shown("ragdoll(Clone)") && Shown("skull(Clone)"));
    }

    [Fact]
    public void CounterFollowsKillsAndTheWinComesTwoSecondsAfterTheLast()
    {
        Level();
        // With two completions stored beforehand, this win is the third and should show exactly
        // one ad.
        PlayerPrefs.SetInt("LevelCompleteAds", 2);
        Text counter = Find("enemy counter").GetComponent<Text>();
        Hit("idle enemy", "deadlyroll");
        // The counter starts at three enemies, so it reads 2, 1 and 0 as each one falls.
        Assert.Equal("2", counter.text);
        Hit("idle enemy 2", "deadlyroll");
        Assert.Equal("1", counter.text);
        Hit("enemy", "deadlyroll");
        Assert.Equal("0", counter.text);
        Assert.True(Shown("hostages"));

        // The panel must be hidden at 1.9 seconds and shown at 2.0, which pins the delay at two
        // seconds.
        Do("wait 1.9");
        Assert.False(Shown("win panel"));
        Do("wait 0.1");
        Assert.True(Shown("win panel"));
        Assert.Contains("sound win", Printed);
        Assert.Equal(1, AdManager.manager.shown);

        // With no enemy left, running out of ammo is no loss.
        bulletcounter.ammoAmount = 0;
        Do("wait 3.5");
        Assert.False(Shown("game over"));
    }

    [Theory]
    [InlineData("hostage")]
    [InlineData("running hostage")]
    public void ShotHostageLosesTheLevel(string hostage)
    {
        Level();
        ShootAt(hostage);
        WaitFor(() => !Shown(hostage));

        // A hostage death leaves all three enemies counted.
        Assert.Equal(3, enemeymoniter.enemiesLeft);
        Do("wait 1.4");
        Assert.False(Shown("game over"));
        Do("wait 0.2");
        Assert.True(Shown("game over"));
        Assert.Contains("sound lost", Printed);
        // The first and last positions are equal only if the lost sound was printed once.
        Assert.Equal(Printed.IndexOf("sound lost"), Printed.LastIndexOf("sound lost"));
    }

    [Fact]
    public void EnemyReachingTheEscapeLineShowsTheLostPanel()
    {
        Level();
        // The enemy should reach the escape line between 29 and 31 seconds into the level.
        Do("wait 29");
        Assert.False(Shown("game over"));
        Do("wait 2");
        Assert.True(Shown("game over"));
    }
}
