using System.Net;
using System.Net.Sockets;
using System.Text;
using BondBridge;
using BondV2Control.Models;
using BondV2Control.Services;
using Microsoft.Extensions.Logging;

namespace BondV2Control.Tests;

/// <summary>
/// The ids in stubs/BondBridge/devices.json.
/// </summary>
public static class Ids
{
    public const string Fan = "a1f001";
    public const string Light = "b2c002";
    public const string Shade = "c3d003";
    public const string Fireplace = "d4e004";
    public const string FireplaceWithFan = "e5f005";
    public const string FireplaceWithTimer = "f6a006";
    public const string AirFlowSystem = "a7b007";
    public const string Relay = "b8c008";
    public const string Group = "9a0001";
}

/// <summary>
/// Each test gets a fresh stand-in bridge on its class's own loopback address, and the library's
/// services built against it as the example builds them.
/// </summary>
public abstract class BridgeTestBase(string bridgeIp) : IAsyncLifetime
{
    /// <summary>
    /// This counter is shared by all test classes and raised with Interlocked, so every bridge gets
    /// a distinct HTTP port, starting at 18081. The UDP port stays fixed at 30007, so each class
    /// needs its own IP for test classes running side by side.
    /// </summary>
    private static int _nextPort = 18080;
    private readonly List<IDisposable> _owned = [];
    protected readonly string BridgeIp = bridgeIp;
    protected readonly ListLogger<BondV2ApiService> Logger = new();
    protected string Address = "";
    protected UdpClient PushClient = null!;
    protected BondPushUdpProtocolService Push = null!;
    protected BondV2ApiService Api = null!;

    public async Task InitializeAsync()
    {
        (Address, Push, PushClient) = await StartBridgeAsync(BridgeIp);
        Api = NewApi(Address);
        // The token is fetched once here so that the tests' Api calls are authorised.
        await Api.GetTokenAsync();
    }

    public Task DisposeAsync()
    {
        _owned.ForEach(owned => owned.Dispose());
        return Task.CompletedTask;
    }

    /// <summary>
    /// Starts a bridge on ip and a push service that has its keep-alive answered.
    /// </summary>
    protected async Task<(string Address, BondPushUdpProtocolService Push, UdpClient Client)> StartBridgeAsync(string ip)
    {
        var port = Interlocked.Increment(ref _nextPort);
        var bridge = new BondBridgeServer(ip, port);
        bridge.Start();
        _owned.Add(bridge);
        var client = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        var push = new BondPushUdpProtocolService(new ListLogger<BondPushUdpProtocolService>(), client,
            new BondPushUdpProtocolServiceOptions { IpAddress = ip });
        _owned.Add(push);
        var answered = When<string>(h => push.OnRawMessage += h, _ => true);
        await push.StartAsync();
        await answered;
        return ($"{ip}:{port}", push, client);
    }

    /// <summary>
    /// Unless given, the new service shares the fixture's push service and Logger, so log
    /// assertions see messages from every service made here; it has no token unless one is passed.
    /// </summary>
    protected BondV2ApiService NewApi(string address, string? token = null, bool acquireToken = false,
        HttpClient? http = null, BondPushUdpProtocolService? push = null) =>
        new(Logger, http ?? new HttpClient(), push ?? Push,
            new BondV2ApiServiceOptions { IpAddress = address, Token = token, AcquireToken = acquireToken });

    /// <summary>
    /// A missing state or key fails with a NullReferenceException rather than giving a value.
    /// </summary>
    protected async Task<int> StateAsync(string id, string key, BondV2ApiService? api = null) =>
        (await (api ?? Api).GetDeviceStateAsync(id))![key]!.GetValue<int>();

    /// <summary>
    /// Sends a datagram to the push service's socket, as the bridge would.
    /// </summary>
    protected async Task InjectAsync(string datagram)
    {
        using var sender = new UdpClient();
        // The datagram goes from a throwaway socket to the push client's local endpoint, so it
        // reaches the push service without passing through the bridge.
        await sender.SendAsync(Encoding.UTF8.GetBytes(datagram), (IPEndPoint)PushClient.Client.LocalEndPoint!);
    }

    protected static Task<T> When<T>(Action<EventHandler<T>> subscribe, Func<T, bool> match)
    {
        // Continuations run asynchronously, so the awaiting test does not run on the thread that
        // raises the event. WaitAsync turns ten seconds without a match into a TimeoutException.
        var seen = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        subscribe((_, value) =>
        {
            if (match(value))
                seen.TrySetResult(value);
        });
        return seen.Task.WaitAsync(TimeSpan.FromSeconds(10));
    }

    /// <summary>
    /// The first count values that the event raises.
    /// </summary>
    protected static Task<T[]> Events<T>(Action<EventHandler<T>> subscribe, int count)
    {
        var values = new List<T>();
        var done = new TaskCompletionSource<T[]>(TaskCreationOptions.RunContinuationsAsynchronously);
        subscribe((_, value) =>
        {
            // Raises may come from several threads. Values after the first count are still added
            // to the list but no longer change the result.
            lock (values)
            {
                values.Add(value);
                if (values.Count == count)
                    done.TrySetResult(values.ToArray());
            }
        });
        return done.Task.WaitAsync(TimeSpan.FromSeconds(10));
    }
}

public sealed class ListLogger<T> : ILogger<T>
{
    public List<string> Messages { get; } = [];

    public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;

    public bool IsEnabled(LogLevel logLevel) => true;

    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception,
        Func<TState, Exception?, string> formatter)
    {
        // Log calls may overlap, so additions are locked. IsEnabled is true for every level, so
        // every message is kept.
        lock (Messages)
            Messages.Add(formatter(state, exception));
    }
}

public sealed class CountingHandler() : DelegatingHandler(new HttpClientHandler())
{
    public int Count;

    protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token)
    {
        // Every request that passes through is counted, retries included, because each try goes
        // through SendAsync.
        Interlocked.Increment(ref Count);
        return base.SendAsync(request, token);
    }
}
