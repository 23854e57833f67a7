using System.Text.Json.Nodes;
using BondV2Control.Models.Actions.Power;
using BondV2Control.Models.Actions.Speed;
using BondV2Control.Models.BPUP;
using BondV2Control.Models.Json;

namespace BondV2Control.Tests;

public class ApiServiceTests() : BridgeTestBase("127.0.0.2")
{
    [Fact]
    public async Task GetVersionAsync_gives_the_bridge_version()
    {
        var version = await Api.GetVersionAsync();

        Assert.Equal(("v3.8.0", "Stand-in", "BRIDGE-STUB"), (version!.FirmwareVersion, version.Make, version.Model));
        Assert.NotNull(version.UptimeSeconds);
    }

    [Fact]
    public async Task The_token_is_needed_kept_after_GetTokenAsync_and_fetched_with_AcquireToken()
    {
        var api = NewApi(Address);
        // The bridge refuses a service that has no token, so this read gives null.
        Assert.Null(await api.GetDevicesAsync());

        // GetTokenAsync both returns the token and keeps it, so the same service's next read
        // succeeds.
        Assert.Equal("f0e1d2c3b4a59687", (await api.GetTokenAsync())!.Token);
        Assert.NotNull(await api.GetDevicesAsync());

        // A read that starts before the background fetch ends is sent without the token.
        var acquiring = NewApi(Address, acquireToken: true);
        BondV2ObjectListDto? devices = null;
        // Up to three reads give the background fetch time to finish.
        for (var i = 0; i < 3 && devices is null; i++)
            devices = await acquiring.GetDevicesAsync();
        Assert.NotNull(devices);
    }

    [Fact]
    public async Task GetDevicesAsync_lists_the_device_ids()
    {
        var devices = await Api.GetDevicesAsync();

        Assert.Equal(8, devices!.Children.Count);
        Assert.Contains(Ids.Relay, devices.Children.Keys);
    }

    [Fact]
    public async Task GetDeviceDetailsAsync_gives_name_type_location_actions_and_commands_hash()
    {
        var shade = await Api.GetDeviceDetailsAsync(Ids.Shade);

        Assert.Equal(("Bedroom Shade", "MS", "Bedroom"), (shade!.Name, shade.Type, shade.Location));
        Assert.Contains("SetPosition", shade.Actions);
        Assert.NotEmpty(shade.Commands._);
    }

    [Fact]
    public async Task Device_state_reads_as_json_and_typed_from_the_service_and_the_device()
    {
        var fan = Api.GetCeilingFan(Ids.Fan);
        await fan.SetSpeedAsync(4);

        // The same state is read four ways: as JSON and as a typed DTO, each from the service by
        // id and from the device object.
        Assert.Equal(4, (await Api.GetDeviceStateAsync(Ids.Fan))!["speed"]!.GetValue<int>());
        Assert.Equal(4, (await Api.GetDeviceStateAsync<BpupCeilingFanStatusDto>(Ids.Fan))!.Speed);
        Assert.Equal(4, (await fan.GetStateAsync())!["speed"]!.GetValue<int>());
        Assert.Equal(4, (await fan.GetStateAsync<BpupCeilingFanStatusDto>())!.Speed);
    }

    [Fact]
    public async Task GetDevicePropertiesAsync_gives_the_reply_json()
    {
        var json = await Api.GetDevicePropertiesAsync(Ids.Fan);

        // The properties come back as raw JSON text, which is parsed here to reach max_speed.
        Assert.Equal(6, JsonNode.Parse(json!)!["max_speed"]!.GetValue<int>());
    }

    [Fact]
    public async Task Failed_reads_give_null_after_three_tries_and_failed_actions_fail_after_one()
    {
        var counter = new CountingHandler();
        var wrongToken = NewApi(Address, token: "wrong", http: new HttpClient(counter));

        Assert.Null(await wrongToken.GetDevicesAsync());
        // A failing read is tried three times before it gives null, so the counting handler sees
        // three requests; the failing action after it adds only one more.
        Assert.Equal(3, counter.Count);
        Assert.False((await wrongToken.PerformDeviceActionAsync(Ids.Fan, new BondV2TurnOnAction())).Success);
        Assert.Equal(4, counter.Count);
        // An id the bridge does not know makes the action fail, and a port with no listener makes
        // the version read give null.
        Assert.False((await Api.PerformDeviceActionAsync("ffff", new BondV2TurnOnAction())).Success);
        Assert.Null(await NewApi($"{BridgeIp}:1").GetVersionAsync());
    }

    [Fact]
    public void Get_with_the_same_id_gives_the_same_device_and_another_kind_throws()
    {
        // Devices are cached per id, so a second Get returns the same object; asking for that id
        // as another device kind throws.
        Assert.Same(Api.GetCeilingFan(Ids.Fan), Api.GetCeilingFan(Ids.Fan));
        Assert.Throws<Exception>(() => Api.GetRelay(Ids.Fan));
        Assert.Throws<Exception>(() => Api.GetLight(Ids.Fan));
    }
}
