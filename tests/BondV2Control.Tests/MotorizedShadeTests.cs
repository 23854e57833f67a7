/*
 * Runs every shade command against a bridge test base on its own loopback address and checks the
 * pushed state. Open, Close and Toggle produce open events true, false, true, while
 * SetPosition(40), an increase of 20 and a decrease of 10 produce positions 40, 60 and 50. The
 * remaining commands only need to report Success.
 */
namespace BondV2Control.Tests;

public class MotorizedShadeTests() : BridgeTestBase("127.0.0.6")
{
    [Fact]
    public async Task Shade_commands_reach_the_bridge_and_pushes_update_open_and_position()
    {
        var shade = Api.GetMotorizedShade(Ids.Shade);
        var open = Events<bool>(h => shade.IsOpenChangedEvent += h, 3);
        var position = Events<int>(h => shade.PositionChangedEvent += h, 3);

        var results = new[]
        {
            await shade.OpenAsync(), await shade.CloseAsync(), await shade.ToggleOpenAsync(), await shade.HoldAsync(),
            await shade.PairAsync(), await shade.UnpairAsync(), await shade.UnpairSelfAsync(),
            await shade.PresetAsync(), await shade.StopAsync(), await shade.SetPositionAsync(40),
            await shade.IncreasePositionAsync(20), await shade.DecreasePositionAsync(10),
        };

        Assert.All(results, result => Assert.True(result.Success));
        Assert.Equal(new[] { true, false, true }, await open);
        Assert.Equal(new[] { 40, 60, 50 }, await position);
    }
}
