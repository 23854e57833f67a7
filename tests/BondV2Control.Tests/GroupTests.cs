using BondV2Control.Extensions;

namespace BondV2Control.Tests;

public class GroupTests() : BridgeTestBase("127.0.0.9")
{
    [Fact]
    public async Task Group_extensions_send_to_the_group_actions()
    {
        var group = Api.GetGroup(Ids.Group);

        var results = new[]
        {
            await group.TurnLightOffAsync(), await group.ToggleLightAsync(), await group.TurnLightOnAsync(),
            await group.SetBrightnessAsync(70), await group.IncreaseBrightnessAsync(10),
            await group.DecreaseBrightnessAsync(5), await group.CycleBrightnessAsync(5),
            await group.SetRgbAsync(1, 2, 3), await group.SetHsvAsync(10, 20, 30), await group.CycleColorAsync(30),
            await group.CycleColorPresetAsync(), await group.SetColorTemperatureAsync(3000),
            await group.IncreaseColorTemperatureAsync(500), await group.DecreaseColorTemperatureAsync(200),
            await group.CycleColorTemperatureAsync(100), await group.CycleColorTemperaturePresetAsync(),
            await group.HoldAsync(), await group.StopAsync(), await group.OpenAsync(), await group.CloseAsync(),
            await group.ToggleOpenAsync(), await group.SetPositionAsync(10), await group.IncreasePositionAsync(5),
            await group.DecreasePositionAsync(5), await group.PresetAsync(),
        };

        Assert.All(results, result => Assert.True(result.Success));
        // Light off, toggle and on leave light at 1 on both the fan and the light. Brightness ends
        // at 70+10−5=75 and colour temperature at 3000+500−200=3300.
        Assert.Equal(1, await StateAsync(Ids.Fan, "light"));
        Assert.Equal(75, await StateAsync(Ids.Light, "brightness"));
        Assert.Equal(3300, await StateAsync(Ids.Light, "color_temp"));
        Assert.Equal(1, (await Api.GetDeviceStateAsync(Ids.Light))!["rgb"]!["r"]!.GetValue<int>());
    }

    [Fact]
    public async Task A_shared_group_acts_on_each_shard_and_one_failing_shard_fails_it()
    {
        var (address, push, _) = await StartBridgeAsync("127.0.0.10");
        var other = NewApi(address, push: push);
        await other.GetTokenAsync();
        var group = Api.GetGroup(Ids.Group);

        // Adding is accepted once per address; a repeat, or another service at the same address,
        // gives false.
        Assert.True(other.AddGroup(group));
        Assert.False(other.AddGroup(group));
        Assert.False(NewApi(address, push: push).AddGroup(group));
        Assert.True((await group.TurnLightOnAsync()).Success);
        // The light is on at both bridges, each read through its own service.
        Assert.Equal((1, 1), (await StateAsync(Ids.Light, "light"), await StateAsync(Ids.Light, "light", other)));

        // A shard at port 1 has no listener, so the off action fails as a whole, yet both live
        // bridges still turn their light off.
        Assert.True(NewApi($"{BridgeIp}:1").AddGroup(group));
        Assert.False((await group.TurnLightOffAsync()).Success);
        Assert.Equal((0, 0), (await StateAsync(Ids.Light, "light"), await StateAsync(Ids.Light, "light", other)));
    }
}
