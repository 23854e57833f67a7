/*
 * Listens for UDP push datagrams from one bridge endpoint on port 30007 and raises events for
 * them. StartAsync launches a background receive loop and a keep-alive loop. The keep-alive loop
 * sends a newline datagram at once, then every 60 seconds. Both loops share one cancellation token
 * source, which StopAsync and Dispose cancel. Each datagram is decoded as UTF-8, trimmed, raised
 * raw, then deserialized into an update event. Failures go to OnError instead of propagating.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using BondV2Control.Models;
using BondV2Control.Models.BPUP;
using Microsoft.Extensions.Logging;

namespace BondV2Control.Services;

public class BondPushUdpProtocolService : IDisposable
{
    public event EventHandler<BpupUpdateDto>? OnUpdateReceived;
    public event EventHandler<string>? OnRawMessage;
    public event EventHandler<string>? OnError;

    private readonly ILogger _logger;
    private readonly IJsonService _jsonService = new BondJsonService();
    private readonly UdpClient _udpClient;
    private readonly IPEndPoint _bondEndpoint;
    private readonly byte[] _keepAlive = Encoding.UTF8.GetBytes("\n");
    /// <summary>
    /// Non-null while a session runs; replaced on each StartAsync and cleared by StopAsync.
    /// </summary>
    private CancellationTokenSource? _receiveAsyncCts;

    private const int KeepAliveDelayMs = 60_000;
    private const int UdpPort = 30007;

    public BondPushUdpProtocolService(ILogger<BondPushUdpProtocolService> logger, UdpClient udpClient, BondPushUdpProtocolServiceOptions options)
    {
        _logger = logger;
        _udpClient = udpClient;
        // IPAddress.Parse throws on an unparsable address, so a bad option fails construction
        // rather than the first send.
        _bondEndpoint = new IPEndPoint(IPAddress.Parse(options.IpAddress), UdpPort);
    }

    /// <summary>
    /// start receiving on another thread
    /// </summary>
    public async Task StartAsync()
    {
        // A repeated StartAsync cancels the earlier loops so they stop instead of running
        // alongside the new ones.
        if (_receiveAsyncCts != null)
        {
            // receive async is already initialized
            _receiveAsyncCts.Cancel();
            _receiveAsyncCts.Dispose();
        }
        _receiveAsyncCts = new CancellationTokenSource();
        // Captured in a local so both loops keep observing this session's token after the field is
        // replaced or nulled.
        var token = _receiveAsyncCts.Token;

        _ = Task.Run(() => ReceiveLoopAsync(token));

        // Send some keep-alive datagrams
        await SendKeepAliveAsync();

        _ = Task.Run(async () =>
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    // The delay observes the token, so cancellation ends the wait with
                    // TaskCanceledException, which is swallowed; the while check then exits.
                    await Task.Delay(KeepAliveDelayMs, token);
                    await SendKeepAliveAsync();
                }
                catch (TaskCanceledException) { }
                catch (Exception e)
                {
                    _logger.LogError(e, "Error waiting to send KeepAlive packet");
                }
            }
        }, token);
    }

    public Task StopAsync()
    {
        // Cancel the receive async task
        if (_receiveAsyncCts == null) return Task.CompletedTask;

        _receiveAsyncCts.Cancel();
        _receiveAsyncCts.Dispose();
        // Nulling the field lets a later StartAsync start fresh and makes repeated StopAsync calls
        // no-ops.
        _receiveAsyncCts = null;

        return Task.CompletedTask;
    }

    private async Task SendKeepAliveAsync()
    {
        try
        {
            await _udpClient.SendAsync(_keepAlive, _keepAlive.Length, _bondEndpoint);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Error sending keep-alive");
            OnError?.Invoke(this, $"Keep-alive send failed: {e.Message}");
        }
    }

    private async Task ReceiveLoopAsync(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            try
            {
                var result = await _udpClient.ReceiveAsync(token);
                var json = Encoding.UTF8.GetString(result.Buffer).Trim();

                // Datagrams blank after trimming, such as a lone newline, raise no event.
                if (string.IsNullOrWhiteSpace(json))
                {
                    continue;
                }

                // Raised before parsing, so subscribers see every non-blank message even when it
                // fails to deserialize.
                OnRawMessage?.Invoke(this, json);

                try
                {
                    var update = _jsonService.Deserialize<BpupUpdateDto>(json);

                    if (update != null)
                        OnUpdateReceived?.Invoke(this, update);
                }
                catch (JsonException)
                {
                    // Only JsonException is handled here; other errors reach the outer handler,
                    // which reports just the message.
                    OnError?.Invoke(this, "Invalid JSON: " + json);
                }
            }
            catch (OperationCanceledException)
            {
                break;
            }
            catch (Exception ex)
            {
                OnError?.Invoke(this, ex.Message);
            }
        }
    }

    public void Dispose()
    {
        _udpClient.Dispose();
        
        try
        {
            // Wrapped in try because a second Dispose would cancel an already-disposed source,
            // which throws; the error is logged.
            _receiveAsyncCts?.Cancel();
            _receiveAsyncCts?.Dispose();
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Error disposing of CancellationTokenSource");
        }
    }
}
