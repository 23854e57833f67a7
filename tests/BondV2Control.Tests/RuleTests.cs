/*
 * Checks rules kept by pure model and service types with no bridge involved: the JSON body each
 * action sends, the lower bound on speed-like arguments, and case-sensitive JSON member matching.
 */
using BondV2Control.Models.Actions.Breeze;
using BondV2Control.Models.Actions.Brightness;
using BondV2Control.Models.Actions.Color;
using BondV2Control.Models.Actions.ColorTemp;
using BondV2Control.Models.Actions.FpFan;
using BondV2Control.Models.Actions.Misc;
using BondV2Control.Models.Actions.RGBW;
using BondV2Control.Models.Actions.Speed;
using BondV2Control.Models.Json;
using BondV2Control.Services;

namespace BondV2Control.Tests;

public class RuleTests
{
    [Fact]
    public void Action_contents_are_the_json_bodies_that_the_bridge_takes()
    {
        Assert.Equal("{\"argument\":5}", new BondV2SetBrightnessAction(5).Content);
        Assert.Equal("{}", new BondV2StopAction().Content);
        Assert.Equal("{\"argument\":[1,20,30]}", new BondV2SetBreezeAction(1, 20, 30).Content);
        // A channel given as -1 is left out of the body, so only the channels that were set are
        // sent.
        Assert.Equal("{\"r\":255,\"b\":0}", new BondV2SetRgbAction(255, -1, 0).Content);
        Assert.Equal("{\"s\":50,\"v\":100}", new BondV2SetHsvAction(-1, 50, 100).Content);
        Assert.Equal("{\"w\":128}", new BondV2SetRgbwAction(-1, -1, -1, 128).Content);
        // Colour temperature arguments are floored to whole hundreds: 2750 becomes 2700, 4550
        // becomes 4500, 3999 becomes 3900 and 250 becomes 200.
        Assert.Equal("{\"argument\":2700}", new BondV2SetColorTempAction(2750).Content);
        Assert.Equal("{\"argument\":4500}", new BondV2IncreaseColorTempAction(4550).Content);
        Assert.Equal("{\"argument\":3900}", new BondV2DecreaseColorTempAction(3999).Content);
        Assert.Equal("{\"argument\":200}", new BondV2CycleColorTempAction(250).Content);
    }

    [Fact]
    public void Speed_actions_below_one_throw()
    {
        // Speed values start at 1, so 0 is rejected in the constructor before any request could be
        // built.
        Assert.Throws<ArgumentOutOfRangeException>(() => new BondV2SetSpeedAction(0));
        Assert.Throws<ArgumentOutOfRangeException>(() => new BondV2IncreaseSpeedAction(0));
        Assert.Throws<ArgumentOutOfRangeException>(() => new BondV2DecreaseSpeedAction(0));
        Assert.Throws<ArgumentOutOfRangeException>(() => new BondV2SetFpFanAction(0));
    }

    [Fact]
    public void BondJsonService_matches_member_names_case_sensitively()
    {
        var json = new BondJsonService();

        Assert.Equal("v1", json.Deserialize<BondV2VersionDto>("{\"fw_ver\":\"v1\"}")!.FirmwareVersion);
        // Upper-case FW_VER does not bind to the fw_ver member, so the property is left null
        // rather than the call throwing.
        Assert.Null(json.Deserialize<BondV2VersionDto>("{\"FW_VER\":\"v1\"}")!.FirmwareVersion);
    }
}
