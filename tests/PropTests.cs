/*
 * Checks the scene props: the explosive barrel, the breakable box, the rope holding a ball, and
 * the objects that travel between waypoints. Each is set off by a shot or a tagged hazard, then
 * read back by name, visibility and physics values.
 */
using UnityEngine;
using Xunit;

public class PropTests : Play
{
    [Fact]
    public void ShotBarrelClearsItsRangeOnly()
    {
        Level();
        ShootAt("explosive barrel");
        // Waits for the shot to set off the explosion before checking what it reached.
        WaitFor(() => Shown("explosion"));

        Assert.False(Shown("barrel"));
        Assert.True(Shown("explosion(Clone)") && Shown("boom(Clone)"));
        // The blast kills the idle enemy and breaks the box, while the walking enemy stays shown.
        Assert.False(Shown("idle enemy"));
        Assert.True(Shown("broken box"));
        Assert.False(Shown("box"));
        // The ragdoll left by the blast should be moving, with nonzero speed.
        Assert.True(Find("ragdoll(Clone)").GetComponent<Rigidbody>().velocity.magnitude > 0);
        Assert.True(Shown("enemy"));
        // The platform is swapped for its broken copy after a short wait, not in the same frame.
        Do("wait 0.05");
        Assert.Null(Find("platform"));
        Assert.True(Shown("broken platform(Clone)"));
    }

    [Fact]
    public void RollingHazardSetsOffTheBarrelKillingAWalkingEnemyInRange()
    {
        Level();
        // Moves the walking enemy to a point the blast should reach; at its start it survives the
        // blast.
        Find("enemy").transform.position = new Vector3(7, 1, 22);
        Hit("explosive barrel", "deadlyroll");

        Assert.True(Shown("explosion"));
        Assert.False(Shown("enemy"));
    }

    [Fact]
    public void RollingHazardBreaksTheBox()
    {
        Level();
        Hit("wooden box", "deadlyroll");

        Assert.True(Shown("broken box"));
    }

    [Fact]
    public void ShotBoxBreaks()
    {
        Level();
        ShootAt("wooden box");
        WaitFor(() => Shown("broken box"));

        Assert.False(Shown("box"));
    }

    [Fact]
    public void CutRopeDropsTheBallOntoTheIdleEnemy()
    {
        Level();
        ShootAt("rope");
        WaitFor(() => !Shown("rope"));

        // Cutting the rope turns on gravity for the ball, which must then kill the enemy below and
        // come to rest under height 3.
        Assert.True(Find("ball").GetComponent<Rigidbody>().useGravity);
        WaitFor(() => !Shown("idle enemy 2"));
        Assert.True(Find("ball").transform.position.y < 3);
    }

    [Fact]
    public void MoversLoopTheirWaypoints()
    {
        Level();
        Do("wait 7");
        // Out, back and out again; each turns 0.1 short of its waypoint. Stuck at the far end, the car
        // would stand at x 12, the barrel at -4 and the hostage at 12.
        Assert.InRange(Find("car").transform.position.x, 9.0f, 9.7f);
        Assert.InRange(Find("moving barrel").transform.position.x, -7.9f, -7.3f);
        Assert.InRange(Find("running hostage").transform.position.x, 10.6f, 11.2f);

        Do("wait 38");
        // After 45 seconds in all, the walking enemy should stand between z 11.8 and 12.8.
        Assert.InRange(Find("enemy").transform.position.z, 11.8f, 12.8f);
    }
}
