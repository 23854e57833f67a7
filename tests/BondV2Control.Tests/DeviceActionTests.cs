using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Breeze;
using BondV2Control.Models.Actions.Heat;
using BondV2Control.Models.Actions.Misc;
using BondV2Control.Models.Actions.RGBW;
using BondV2Control.Models.Actions.SheerBlackoutDuo;
using BondV2Control.Models.Actions.TDBU;
using BondV2Control.Models.Actions.TiltPosition;
using BondV2Control.Models.Actions.UpDownBrightness;
using BondV2Control.Models.Actions.UpDownLight;

namespace BondV2Control.Tests;

public class DeviceActionTests() : BridgeTestBase("127.0.0.3")
{
    [Fact]
    public async Task PerformDeviceActionAsync_applies_actions_that_no_device_class_wraps()
    {
        (string Id, BondV2ActionBase Action)[] actions =
        [
            (Ids.Fan, new BondV2SetBreezeAction(1, 20, 30)), (Ids.Fan, new BondV2SetBreezeOffAction()),
            (Ids.Fireplace, new BondV2SetHeatAction(3)), (Ids.Fireplace, new BondV2IncreaseHeatAction(2)),
            (Ids.Light, new BondV2TurnUpLightOnAction()), (Ids.Light, new BondV2SetDownLightBrightnessAction(30)),
            (Ids.Light, new BondV2SetRgbwAction(1, 2, 3, 4)), (Ids.Light, new BondV2StartUpLightDimmerAction()),
            (Ids.Shade, new BondV2SetTiltPositionAction(30)), (Ids.Shade, new BondV2SetUpperRailPositionAction(20)),
            (Ids.Shade, new BondV2SetSheerPositionAction(10)),
        ];
        // Each action succeeds only if the target device lists it. The dimmer, tilt, rail and
        // sheer actions change no state, so they are checked by success alone; the action name
        // labels any failure.
        foreach (var (id, action) in actions)
            Assert.True((await Api.PerformDeviceActionAsync(id, action)).Success, action.Action);

        var fan = await Api.GetDeviceStateAsync(Ids.Fan);
        // SetBreeze stores [1,20,30], and the breeze-off action then zeroes only its first
        // element.
        Assert.Equal("[0,20,30]", fan!["breeze"]!.ToJsonString());
        // SetHeat 3 followed by IncreaseHeat 2 gives 5.
        Assert.Equal(5, await StateAsync(Ids.Fireplace, "heat"));
        Assert.Equal(1, await StateAsync(Ids.Light, "up_light"));
        Assert.Equal(30, await StateAsync(Ids.Light, "down_light_brightness"));
        Assert.Equal(4, (await Api.GetDeviceStateAsync(Ids.Light))!["rgb"]!["w"]!.GetValue<int>());
    }
}
