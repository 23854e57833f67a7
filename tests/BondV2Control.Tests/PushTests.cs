/*
 * Tests the UDP push listener. One test builds its own service on a free loopback port to check
 * that starting sends the keep-alive and raises the bridge's reply. The other tests use the base
 * class's shared service and client to inject datagrams, then check parsing, stopping and
 * disposing, and the routing of pushed state to a single registered device.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using BondV2Control.Models;
using BondV2Control.Models.BPUP;
using BondV2Control.Services;

namespace BondV2Control.Tests;

public class PushTests() : BridgeTestBase("127.0.0.11")
{
    [Fact]
    public async Task StartAsync_sends_the_keep_alive_and_raises_the_bridge_reply_also_after_a_stop()
    {
        // Port 0 lets the system pick a free port, and the options point the keep-alive at the
        // test bridge's address.
        using var push = new BondPushUdpProtocolService(new ListLogger<BondPushUdpProtocolService>(),
            new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)), new BondPushUdpProtocolServiceOptions { IpAddress = BridgeIp });
        var raw = Events<string>(h => push.OnRawMessage += h, 2);
        var update = Events<BpupUpdateDto>(h => push.OnUpdateReceived += h, 1);

        await push.StartAsync();
        Assert.Equal("ZZBL00001", (await update)[0].BondId);
        await push.StopAsync();
        // Starting again after a stop must send a fresh keep-alive, which is why two raw replies
        // are expected.
        await push.StartAsync();

        Assert.Equal(new[] { "{\"B\":\"ZZBL00001\"}", "{\"B\":\"ZZBL00001\"}" }, await raw);
    }

    [Fact]
    public async Task Empty_datagrams_are_dropped_others_not_json_raise_OnError_and_stop_and_dispose_end_receiving()
    {
        var raw = Events<string>(h => Push.OnRawMessage += h, 2);
        var error = Events<string>(h => Push.OnError += h, 1);

        // The newline-only datagram raises nothing, so the two raw messages are the invalid text
        // and the valid JSON, and only the invalid text raises an error.
        await InjectAsync("\n");
        await InjectAsync("not json");
        await InjectAsync("{\"B\":\"x\"}");
        Assert.Equal(new[] { "not json", "{\"B\":\"x\"}" }, await raw);
        Assert.Contains("not json", (await error)[0]);

        await Push.StopAsync();
        // Once the service is stopped it no longer reads, so this datagram stays queued on the
        // client and the test can receive it directly.
        await InjectAsync("after stop");
        var received = await PushClient.ReceiveAsync().WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Equal("after stop", Encoding.UTF8.GetString(received.Buffer));

        Push.Dispose();
        Assert.Throws<ObjectDisposedException>(() => PushClient.Send([10], 1, new IPEndPoint(IPAddress.Loopback, 9)));
    }

    [Fact]
    public async Task Pushed_device_state_reaches_only_the_registered_device_with_that_id()
    {
        var fan = Api.GetCeilingFan(Ids.Fan);
        var speed = Events<int>(h => fan.SpeedChangedEvent += h, 1);

        // Actions, properties, group state and an unknown device id are all ignored. The speed of
        // 5 therefore never arrives, and the single event is the 4 from the matching state topic.
        foreach (var topic in new[] { $"devices/{Ids.Fan}/actions", $"devices/{Ids.Fan}/properties", $"groups/{Ids.Fan}/state", "devices/ffff/state" })
            await InjectAsync($"{{\"t\":\"{topic}\",\"b\":{{\"speed\":5}}}}");
        await InjectAsync($"{{\"t\":\"devices/{Ids.Fan}/state\",\"b\":{{\"speed\":4}}}}");

        Assert.Equal(new[] { 4 }, await speed);
    }
}
