namespace BondV2Control.Tests;

public class AirFlowSystemAndRelayTests() : BridgeTestBase("127.0.0.8")
{
    [Fact]
    public async Task Air_flow_system_commands_reach_the_bridge_and_pushes_update_power_and_speed()
    {
        var airFlow = Api.GetAirFlowSystem(Ids.AirFlowSystem);
        var power = Events<bool>(h => airFlow.PowerIsOnChangedEvent += h, 3);
        var speed = Events<int>(h => airFlow.SpeedChangedEvent += h, 4);

        var results = new[]
        {
            await airFlow.TurnOnAsync(), await airFlow.TurnOffAsync(), await airFlow.TogglePowerAsync(),
            await airFlow.StopAsync(), await airFlow.SetSpeedAsync(2), await airFlow.IncreaseSpeedAsync(2),
            await airFlow.DecreaseSpeedAsync(1),
        };

        Assert.All(results, result => Assert.True(result.Success));
        // Power goes on, then off, then toggles from off back to on.
        Assert.Equal(new[] { true, false, true }, await power);
        // Speed 1 comes from a push caused by an earlier command, before any speed command runs.
        // SetSpeed then gives 2, +2 gives 4 and −1 gives 3.
        Assert.Equal(new[] { 1, 2, 4, 3 }, await speed);
    }

    [Fact]
    public async Task Relay_commands_reach_the_bridge_and_pushes_update_power()
    {
        var relay = Api.GetRelay(Ids.Relay);
        var power = Events<bool>(h => relay.PowerIsOnChangedEvent += h, 3);

        var results = new[]
        {
            await relay.TurnOnAsync(), await relay.TurnOffAsync(), await relay.TogglePowerAsync(),
            await relay.StopAsync(),
        };

        Assert.All(results, result => Assert.True(result.Success));
        Assert.Equal(new[] { true, false, true }, await power);
    }
}
