// A plain stand-in for the Bond Bridge device: starts BondBridgeServer from the command line,
// `dotnet run --project stubs/BondBridge -- <ip> <httpPort> [devices.json]`, until Ctrl+C.
using BondBridge;

if (args.Length < 2)
{
    Console.Error.WriteLine("usage: BondBridge <ip> <httpPort> [devices.json]");
    return 2;
}

using var bridge = new BondBridgeServer(args[0], int.Parse(args[1]), args.Length > 2 ? args[2] : null);
var stopped = new TaskCompletionSource();
Console.CancelKeyPress += (_, e) =>
{
    e.Cancel = true;
    stopped.TrySetResult();
};
bridge.Start();
Console.WriteLine($"Stand-in Bond Bridge: http://{args[0]}:{args[1]}/v2/, UDP {args[0]}:{BondBridgeServer.UdpPort}");
await stopped.Task;
return 0;
