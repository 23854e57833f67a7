/*
 * Drives a light through the API against a bridge test base bound to its own loopback address.
 * Each test checks that every command returns Success and that state pushed back from the bridge
 * raises the light's change events or shows up in the bridge's stored state. The bridge starts
 * with brightness 50, red 255 and colour temperature 2700, and the step expectations below build
 * on those values.
 */
namespace BondV2Control.Tests;

public class LightTests() : BridgeTestBase("127.0.0.4")
{
    [Fact]
    public async Task Light_commands_reach_the_bridge_and_pushes_update_the_light()
    {
        var light = Api.GetLight(Ids.Light, true, true, true);
        // Every collector is subscribed before any command is sent, so no push is missed.
        // Brightness expects the starting 50 first and then the 80 that is set below.
        var on = Events<bool>(h => light.LightIsOnChangedEvent += h, 1);
        var brightness = Events<int>(h => light.BrightnessChangedEvent += h, 2);
        var temperature = Events<int>(h => light.ColorTemperatureChangedEvent += h, 2);
        var rgb = When<int[]>(h => light.RgbChangedEvent += h, v => v.SequenceEqual([10, 20, 30]));
        var hsv = When<int[]>(h => light.HsvChangedEvent += h, v => v.SequenceEqual([120, 50, 60]));

        Assert.True((await light.TurnLightOnAsync()).Success);
        Assert.True((await light.SetBrightnessAsync(80)).Success);
        Assert.True((await light.SetRgbAsync(10, 20, 30)).Success);
        Assert.True((await light.SetHsvAsync(120, 50, 60)).Success);
        // 3050 is floored to whole hundreds before it is sent, so the bridge reports 3000 as the
        // second temperature event after 2700.
        Assert.True((await light.SetColorTemperatureAsync(3050)).Success);

        Assert.Equal(new[] { true }, await on);
        Assert.Equal(new[] { 50, 80 }, await brightness);
        Assert.Equal(new[] { 2700, 3000 }, await temperature);
        await Task.WhenAll(rgb, hsv);
        Assert.Equal((10, 120), (light.Red, light.Hue));
    }

    [Fact]
    public async Task Light_toggles_cycles_presets_and_colour_temperature_steps_reach_the_bridge()
    {
        var light = Api.GetLight(Ids.Light, true, true, true);

        var results = new[]
        {
            await light.TurnLightOffAsync(), await light.ToggleLightAsync(), await light.CycleColorAsync(30),
            await light.CycleColorPresetAsync(), await light.IncreaseColorTemperatureAsync(550),
            await light.DecreaseColorTemperatureAsync(250), await light.CycleColorTemperatureAsync(100),
            await light.CycleColorTemperaturePresetAsync(),
        };

        Assert.All(results, result => Assert.True(result.Success));
        // Turning off and then toggling leaves the light on. Colour temperature steps are also
        // floored to hundreds, so from 2700 the increase adds 500 and the decrease removes 200,
        // giving 3000; the cycle and preset steps are expected to leave that value unchanged.
        Assert.Equal(1, await StateAsync(Ids.Light, "light"));
        Assert.Equal(3000, await StateAsync(Ids.Light, "color_temp"));
    }

    [Fact]
    public async Task Brightness_steps_increase_decrease_and_cycle_rather_than_set()
    {
        var light = Api.GetLight(Ids.Light, hasBrightnessFeature: true);

        // From the starting 50, adding 10 gives 60 and removing 20 gives 40. Cycling by 10 is
        // expected to leave 40, so a cycle is not a plain add.
        await light.IncreaseBrightnessAsync(10);
        Assert.Equal(60, await StateAsync(Ids.Light, "brightness"));
        await light.DecreaseBrightnessAsync(20);
        Assert.Equal(40, await StateAsync(Ids.Light, "brightness"));
        await light.CycleBrightnessAsync(10);
        Assert.Equal(40, await StateAsync(Ids.Light, "brightness"));
    }

    [Fact]
    public async Task A_feature_the_light_was_not_given_fails_and_sends_nothing()
    {
        // The light is obtained without the feature flags the other tests pass, so each feature
        // command below should fail locally. The state read straight from the bridge must still
        // hold the starting values, which shows nothing was sent.
        var light = Api.GetLight(Ids.Light);

        Assert.False((await light.SetBrightnessAsync(80)).Success);
        Assert.False((await light.SetRgbAsync(1, 2, 3)).Success);
        Assert.False((await light.SetColorTemperatureAsync(4000)).Success);
        var state = await Api.GetDeviceStateAsync(Ids.Light);
        Assert.Equal((50, 255, 2700),
            (state!["brightness"]!.GetValue<int>(), state["rgb"]!["r"]!.GetValue<int>(), state["color_temp"]!.GetValue<int>()));
    }
}
