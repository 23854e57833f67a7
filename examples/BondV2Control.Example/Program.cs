// The library's one short example: drives a bridge's ceiling fan and light, and prints what the
// bridge pushes back. Usage: BondV2Control.Example <bridge ip> <http port>
using System.Net;
using System.Net.Sockets;
using BondV2Control.Models;
using BondV2Control.Services;
using Microsoft.Extensions.Logging;

// Two arguments are needed, the bridge's IP address and its HTTP port; a missing argument ends
// with exit code 2, a bridge without a fan or a light ends with 1, and a full run ends with 0.
if (args.Length < 2)
{
    Console.Error.WriteLine("usage: BondV2Control.Example <bridge ip> <http port>");
    return 2;
}

using var loggerFactory = LoggerFactory.Create(builder => builder.AddConsole());
// The push socket binds to any local address on a port the system picks. The push options take
// only the bridge's IP, while the API options below take ip:port.
using var push = new BondPushUdpProtocolService(loggerFactory.CreateLogger<BondPushUdpProtocolService>(),
    new UdpClient(new IPEndPoint(IPAddress.Any, 0)), new BondPushUdpProtocolServiceOptions { IpAddress = args[0] });
var api = new BondV2ApiService(loggerFactory.CreateLogger<BondV2ApiService>(), new HttpClient(), push,
    new BondV2ApiServiceOptions { IpAddress = $"{args[0]}:{args[1]}" });

// The push service starts before any command, so the state pushes those commands cause have a
// listener.
await push.StartAsync();
var version = await api.GetVersionAsync();
Console.WriteLine($"Bridge {version?.Make} {version?.Model}, firmware {version?.FirmwareVersion}");
// The API service keeps the fetched token for the later device calls; without it the device reads
// below come back null.
await api.GetTokenAsync();

string? fanId = null, lightId = null;
// A failed device list reads as null, which leaves nothing to loop over.
foreach (var id in (await api.GetDevicesAsync())?.Children.Keys.ToArray() ?? [])
{
    var device = await api.GetDeviceDetailsAsync(id);
    Console.WriteLine($"Device {id}: {device?.Name} ({device?.Type})");
    // ??= keeps only the first CF device and the first LT device found.
    if (device?.Type == "CF")
        fanId ??= id;
    if (device?.Type == "LT")
        lightId ??= id;
}
if (fanId is null || lightId is null)
{
    Console.Error.WriteLine("The bridge has no ceiling fan or no light.");
    return 1;
}

var fan = api.GetCeilingFan(fanId);
var light = api.GetLight(lightId, hasBrightnessFeature: true);
// The handlers are attached before the commands, so the pushes those commands trigger raise them.
fan.SpeedChangedEvent += (_, speed) => Console.WriteLine($"Event: fan speed {speed}");
fan.DirectionChangedEvent += (_, direction) => Console.WriteLine($"Event: fan direction {direction}");
fan.LightIsOnChangedEvent += (_, on) => Console.WriteLine($"Event: fan light {(on ? "on" : "off")}");
light.LightIsOnChangedEvent += (_, on) => Console.WriteLine($"Event: light {(on ? "on" : "off")}");
light.BrightnessChangedEvent += (_, brightness) => Console.WriteLine($"Event: light brightness {brightness}");

await fan.SetSpeedAsync(3);
await light.TurnLightOnAsync();
await light.SetBrightnessAsync(75);
// Give the pushes a moment to arrive.
await Task.Delay(1000);

// These properties show the values the device objects hold once the pushes have arrived.
Console.WriteLine($"Fan speed {fan.Speed}; light {(light.LightIsOn ? "on" : "off")} at brightness {light.Brightness}");
await push.StopAsync();
return 0;
