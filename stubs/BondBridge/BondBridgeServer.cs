// A plain stand-in for the Bond Bridge device. It keeps device state in memory, seeded from
// devices.json, answers the bridge's local HTTP API under /v2/ and pushes every applied action's new
// state over BPUP (UDP 30007) to each client that sent a keep-alive.
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace BondBridge;

public sealed class BondBridgeServer : IDisposable
{
    public const int UdpPort = 30007;

    // The on, off and toggle actions of each switched state variable.
    private static readonly (string On, string Off, string Toggle, string Key)[] Switches =
    [
        ("TurnOn", "TurnOff", "TogglePower", "power"), ("Open", "Close", "ToggleOpen", "open"),
        ("TurnLightOn", "TurnLightOff", "ToggleLight", "light"),
        ("TurnUpLightOn", "TurnUpLightOff", "ToggleUpLight", "up_light"),
        ("TurnDownLightOn", "TurnDownLightOff", "ToggleDownLight", "down_light"),
        ("TurnFpFanOn", "TurnFpFanOff", "ToggleFpFan", "fpfan_power"),
    ];

    // Set<X>(n) / Increase<X>(n) / Decrease<X>(n) change these state variables.
    private static readonly Dictionary<string, string> Levels = new()
    {
        ["Speed"] = "speed", ["Brightness"] = "brightness", ["Flame"] = "flame", ["Position"] = "position",
        ["ColorTemp"] = "color_temp", ["UpLightBrightness"] = "up_light_brightness",
        ["DownLightBrightness"] = "down_light_brightness", ["Heat"] = "heat",
    };

    private static readonly Dictionary<string, string> Settings = new()
    {
        ["SetFpFan"] = "fpfan_speed", ["SetTimer"] = "timer", ["SetDirection"] = "direction",
    };

    private readonly object _lock = new();
    private readonly JsonObject _config;
    private readonly HttpListener _listener = new();
    private readonly UdpClient _udp;
    private readonly HashSet<IPEndPoint> _subscribers = new();
    private readonly CancellationTokenSource _cts = new();
    private readonly DateTime _started = DateTime.UtcNow;
    private int _requestId;

    public BondBridgeServer(string ip, int httpPort, string? devicesFile = null)
    {
        devicesFile ??= Path.Combine(AppContext.BaseDirectory, "devices.json");
        _config = JsonNode.Parse(File.ReadAllText(devicesFile))!.AsObject();
        _listener.Prefixes.Add($"http://{ip}:{httpPort}/");
        _udp = new UdpClient(new IPEndPoint(IPAddress.Parse(ip), UdpPort));
    }

    public void Start()
    {
        _listener.Start();
        _ = Task.Run(HttpLoopAsync);
        _ = Task.Run(UdpLoopAsync);
    }

    public void Dispose()
    {
        _cts.Cancel();
        _listener.Close();
        _udp.Dispose();
    }

    private string Token => (string)_config["token"]!;

    private async Task HttpLoopAsync()
    {
        while (!_cts.IsCancellationRequested)
        {
            HttpListenerContext context;
            try
            {
                context = await _listener.GetContextAsync();
            }
            catch (Exception)
            {
                return;
            }

            var response = context.Response;
            try
            {
                var request = context.Request;
                var body = await new StreamReader(request.InputStream).ReadToEndAsync();
                var parts = request.Url!.AbsolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries);
                int status;
                JsonObject? reply;
                lock (_lock)
                    (status, reply) = Route(request.HttpMethod, parts, request.Headers["BOND-Token"], ParseObject(body));
                response.StatusCode = status;
                if (reply != null)
                {
                    var bytes = Encoding.UTF8.GetBytes(reply.ToJsonString());
                    response.ContentType = "application/json";
                    response.ContentLength64 = bytes.Length;
                    await response.OutputStream.WriteAsync(bytes);
                }
            }
            catch (Exception)
            {
                response.StatusCode = 500;
            }
            finally
            {
                response.Close();
            }
        }
    }

    private (int Status, JsonObject? Reply) Route(string method, string[] parts, string? token, JsonObject? body)
    {
        if (parts is not ["v2", .. var path])
            return (404, null);
        if (method == "GET" && path is ["sys", "version"])
        {
            var version = _config["version"]!.DeepClone().AsObject();
            version["uptime_s"] = (long)(DateTime.UtcNow - _started).TotalSeconds;
            return (200, WithHash(version));
        }
        // The token is always handed out here with locked 0. A real Bond Bridge gives its token
        // only while unlocked; when locked it answers with locked 1 and no token.
        if (method == "GET" && path is ["token"])
            return (200, WithHash(new JsonObject { ["locked"] = 0, ["token"] = Token }));
        if (token != Token)
            return (401, null);

        var devices = _config["devices"]!.AsObject();
        switch (method, path)
        {
            case ("GET", ["devices"]):
                var list = new JsonObject();
                foreach (var (id, device) in devices)
                    list[id] = new JsonObject { ["_"] = Hash(device!) };
                return (200, WithHash(list));
            case ("GET", ["devices", var id, .. var rest]) when devices[id] is JsonObject device:
                return rest switch
                {
                    [] => (200, WithHash(new JsonObject
                    {
                        ["name"] = device["name"]!.DeepClone(),
                        ["type"] = device["type"]!.DeepClone(),
                        ["location"] = device["location"]!.DeepClone(),
                        ["actions"] = device["actions"]!.DeepClone(),
                        ["commands"] = new JsonObject { ["_"] = Hash(device["actions"]!) },
                    })),
                    ["state"] or ["properties"] => (200, WithHash(device[rest[0]]!.DeepClone().AsObject())),
                    _ => (404, null),
                };
            case ("PUT", ["devices", var id, "actions", var action]) when devices[id] is JsonObject device:
                return (Apply(id, device, action, body), null);
            case ("PUT", ["groups", var id, "actions", var action]) when _config["groups"]![id] is JsonObject group:
                foreach (var member in group["devices"]!.AsArray().Select(m => (string)m!))
                {
                    // A member that does not list the action is left as it is.
                    if (devices[member] is JsonObject device)
                        Apply(member, device, action, body);
                }
                return (204, null);
            default:
                return (404, null);
        }
    }

    private int Apply(string id, JsonObject device, string action, JsonObject? body)
    {
        if (!device["actions"]!.AsArray().Any(a => (string?)a == action))
            return 400;
        var state = device["state"]!.AsObject();
        if (!Change(state, action, body))
            return 400;
        Push(id, state);
        return 204;
    }

    /// <summary>
    /// Applies one action to a device's state; false when the action needs an argument that the
    /// body lacks.
    /// </summary>
    private static bool Change(JsonObject state, string action, JsonObject? body)
    {
        var argument = body?["argument"];
        int Get(string key) => state[key]?.GetValue<int>() ?? 0;
        bool Set(string key, Func<int, int> value)
        {
            if (argument is not JsonValue v || !v.TryGetValue(out int n))
                return false;
            state[key] = value(n);
            return true;
        }

        switch (action)
        {
            case "ToggleDirection":
                state["direction"] = -Get("direction");
                return true;
            case "SetRGB" or "SetHSV":
                if (body is null)
                    return false;
                state[action == "SetRGB" ? "rgb" : "hsv"] = body.DeepClone();
                return true;
            case "SetBreeze":
                if (argument is not JsonArray)
                    return false;
                state["breeze"] = argument.DeepClone();
                return true;
            case "BreezeOn" or "BreezeOff":
                if (state["breeze"] is JsonArray { Count: > 0 } breeze)
                    breeze[0] = action == "BreezeOn" ? 1 : 0;
                return true;
        }
        if (Settings.TryGetValue(action, out var setting))
            return Set(setting, n => n);
        foreach (var (on, off, toggle, key) in Switches)
        {
            if (action == on || action == off || action == toggle)
            {
                state[key] = action == on || (action == toggle && Get(key) != 1) ? 1 : 0;
                return true;
            }
        }
        foreach (var (name, key) in Levels)
        {
            if (action == $"Set{name}")
                return Set(key, n => n);
            if (action == $"Increase{name}")
                return Set(key, n => Get(key) + n);
            if (action == $"Decrease{name}")
                return Set(key, n => Get(key) - n);
        }
        // Stop, Hold, Pair, Preset, StartDimmer, Cycle...: accepted, no state change.
        return true;
    }

    private void Push(string id, JsonObject state)
    {
        var update = new JsonObject
        {
            ["B"] = _config["bondId"]!.DeepClone(),
            ["d"] = 0,
            ["v"] = _config["version"]!["fw_ver"]!.DeepClone(),
            ["t"] = $"devices/{id}/state",
            ["i"] = (++_requestId).ToString("x"),
            ["s"] = 200,
            ["m"] = 0,
            ["f"] = 255,
            ["b"] = WithHash(state.DeepClone().AsObject()),
        };
        var bytes = Encoding.UTF8.GetBytes(update.ToJsonString() + "\n");
        foreach (var subscriber in _subscribers)
            _udp.Send(bytes, bytes.Length, subscriber);
    }

    private async Task UdpLoopAsync()
    {
        while (!_cts.IsCancellationRequested)
        {
            UdpReceiveResult received;
            try
            {
                received = await _udp.ReceiveAsync(_cts.Token);
            }
            catch (SocketException)
            {
                continue;
            }
            catch (Exception)
            {
                return;
            }

            // A datagram holding one newline is a keep-alive: subscribe the sender and answer.
            if (Encoding.UTF8.GetString(received.Buffer) != "\n")
                continue;
            lock (_lock)
                _subscribers.Add(received.RemoteEndPoint);
            var reply = Encoding.UTF8.GetBytes(new JsonObject { ["B"] = _config["bondId"]!.DeepClone() }.ToJsonString() + "\n");
            await _udp.SendAsync(reply, received.RemoteEndPoint);
        }
    }

    private static JsonObject? ParseObject(string body)
    {
        try
        {
            return string.IsNullOrWhiteSpace(body) ? null : JsonNode.Parse(body) as JsonObject;
        }
        catch (Exception)
        {
            return null;
        }
    }

    private static string Hash(JsonNode node) =>
        Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(node.ToJsonString())))[..8].ToLowerInvariant();

    private static JsonObject WithHash(JsonObject obj)
    {
        obj["_"] = Hash(obj);
        return obj;
    }
}
