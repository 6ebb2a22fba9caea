/*
 * Checks prop motion in the printed frames: the Sniper and AK47 rotations after one simulated
 * second, and the Plant's idle speed once the city loads.
 */
using Xunit;

public class PropsTests
{
    [Fact]
    public void RotateTurnsTheSniperOneDegreeAFrame()
    {
        Assert.Contains("object Sniper rotation (0, 30, 0)", Start.Run("click 300 400\nwait 1\n")[2]);
    }

    [Fact]
    public void RotateBySpeedTurnsTheAK47ByItsSpeedAFrame()
    {
        Assert.Contains("object AK47 rotation (0, 60, 0)", Start.Run("click 300 400\nclick 1000 350\nwait 1\n")[3]);
    }

    [Fact]
    public void PlantIdleAnimatorSetsTheIdleSpeed()
    {
        Assert.Contains("object Plant rotation (0, 0, 0) idle speed 1.01", Start.Run(Start.City + "wait 0.04\n")[5]);
    }
}
