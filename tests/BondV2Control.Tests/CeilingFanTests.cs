namespace BondV2Control.Tests;

public class CeilingFanTests() : BridgeTestBase("127.0.0.5")
{
    [Fact]
    public async Task Ceiling_fan_commands_reach_the_bridge_and_pushes_update_the_fan()
    {
        var fan = Api.GetCeilingFan(Ids.Fan);
        var light = Events<bool>(h => fan.LightIsOnChangedEvent += h, 3);
        var direction = Events<int>(h => fan.DirectionChangedEvent += h, 3);
        var speed = Events<int>(h => fan.SpeedChangedEvent += h, 4);

        var results = new[]
        {
            await fan.TurnLightOnAsync(), await fan.TurnLightOffAsync(), await fan.ToggleLightAsync(),
            await fan.SetDirectionAsync(-1), await fan.ToggleDirectionAsync(), await fan.StartDimmerAsync(),
            await fan.StopAsync(), await fan.SetSpeedAsync(3), await fan.IncreaseSpeedAsync(2),
            await fan.DecreaseSpeedAsync(1),
        };

        Assert.All(results, result => Assert.True(result.Success));
        Assert.Equal(new[] { true, false, true }, await light);
        // Direction starts at 1, SetDirection gives −1, and ToggleDirection negates it back to 1.
        // Speed goes 1, 3, 3+2=5, then 5−1=4.
        Assert.Equal(new[] { 1, -1, 1 }, await direction);
        Assert.Equal(new[] { 1, 3, 5, 4 }, await speed);
    }
}
