using UnityEngine.UI;
using Xunit;

public class ShootingTests : Play
{
    [Fact]
    public void AimedShotKillsTheEnemy()
    {
        Do("click TapToStart");
        ShootAt("enemy");
        Do("wait 3");

        Assert.Equal(7, bulletcounter.ammoAmount);
        Assert.False(Shown("enemy"));
        Assert.Equal("2", Find("enemy counter").GetComponent<Text>().text);
    }
}
