using System.Collections.Concurrent;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using BondV2Control.Models;
using BondV2Control.Models.Actions;
using BondV2Control.Models.BPUP;
using BondV2Control.Models.Devices;
using BondV2Control.Models.Groups;
using BondV2Control.Models.Json;
using Microsoft.Extensions.Logging;

namespace BondV2Control.Services;

/// <summary>
/// BondV2ApiService class
///
/// VERY IMPORTANT NOTEs on Threading/Concurrency:
///     Each BONDBridge has a token that must be included to authenticate with the API.
///     *** DO NOT CREATE MULTIPLE INSTANCES OF THIS CLASS FOR THE SAME DEVICE ***
/// </summary>
public class BondV2ApiService
{
    private readonly ILogger<BondV2ApiService> _logger;
    private readonly HttpClient _httpClient;
    private readonly BondPushUdpProtocolService _bondPushUdpProtocolService;
    private readonly IJsonService _jsonService = new BondJsonService();
    /// <summary>
    /// Registries keyed by id. The device registry is concurrent, as BPUP routing reads it on the
    /// receive thread while Get* adds to it; the group registry is not read there.
    /// </summary>
    private readonly ConcurrentDictionary<string, BondV2Device> _devices = new();
    private readonly Dictionary<string, BondV2Group> _groups = new();

    private readonly string _urlBase;
    private string _token;          // We're reading AND writing in async Task methods, but its fine as we
                                    // Obtain the token in a very deterministic manner. But a lock might be preferred here.
    private const int MaxRetries = 3;
    private const int RetryDelayMs = 1000;
    private const int HttpRequestTimeoutMs = 7*1000;    // the API claims that we can only assume 10 seconds maximum for any query..

    public string IpAddress { get; init; }

    //
    // Constructors
    //

    public BondV2ApiService(
        ILogger<BondV2ApiService> logger,
        HttpClient httpClient,
        BondPushUdpProtocolService bondPushUdpProtocolService,
        BondV2ApiServiceOptions options)
    {
        _logger = logger;
        _httpClient = httpClient;
        _bondPushUdpProtocolService = bondPushUdpProtocolService;
        _bondPushUdpProtocolService.OnUpdateReceived += BpupEventHandler;
        IpAddress = options.IpAddress;

        // Request paths are appended to this base, so every path passed in starts with a slash,
        // such as "/devices".
        _urlBase = "http://" + options.IpAddress + "/v2";
        // May start null. GetTokenAsync overwrites it only when the bridge returns a non-empty
        // token.
        _token = options.Token;

        if (options.AcquireToken)
        {
            // https://learn.microsoft.com/en-us/archive/msdn-magazine/2015/february/async-programming-don-t-block-on-async-code
            _ = Task.Run(async () => await GetTokenAsync());
        }
    }

    #region API methods

    /// <summary>
    /// A wrapper around SendAsync that does some logging, timeouts, and retries
    /// </summary>
    private async Task<HttpResponseMessage?> SendRequestAsync(HttpMethod httpMethod, string urlRelativePath, string token = "", string content = "")
    {
        var url = _urlBase + urlRelativePath;

        // Only GETs are retried. Any other method gets one attempt, so a failed PUT action is
        // never repeated.
        for (int i = 0; i < MaxRetries; i++)
        {
            if (i > 0)
            {
                // on retries, we only retry GET requests
                if (httpMethod != HttpMethod.Get)
                {
                    break;
                }
                await Task.Delay(RetryDelayMs);
            }

            try
            {
                using var request = new HttpRequestMessage(httpMethod, url);
                if (!string.IsNullOrEmpty(token))
                    request.Headers.Add("BOND-Token", _token);
                if (!string.IsNullOrEmpty(content))
                    request.Content = new StringContent(content, Encoding.UTF8, "application/json");

                // this is a timeout which is a different thing than cancellation..
                using var cts = new CancellationTokenSource(HttpRequestTimeoutMs);

                // Each attempt has its own 7 s timeout. A timeout surfaces as an exception, is
                // logged, and counts as a failed attempt.
                var response = await _httpClient.SendAsync(request, cts.Token);

                // A non-success status counts as a failed attempt. The caller never sees the error
                // response, only null after the last try.
                if (!response.IsSuccessStatusCode)
                {
                    _logger.LogError("HTTP Error Status={code} Reason='{reason}'", response.StatusCode, response.ReasonPhrase);
                    response.Dispose();
                    continue;
                }

                return response;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Error sending request");
                continue;
            }
        }

        // Null means every GET attempt failed, or a non-GET failed once.
        _logger.LogError("All {method} request retries failed to endpoint {path}", httpMethod, urlRelativePath);
        return null;
    }

    /// <summary>
    /// A wrapper around SendAsync that does some logging, timeouts, and retries
    /// </summary>
    private async Task<T?> SendRequestAsync<T>(HttpMethod httpMethod, string urlRelativePath, string token = "", string content = "") where T : class
    {
        var response = await SendRequestAsync(httpMethod, urlRelativePath, token, content);

        if (response is null)
            return null;

        try
        {
            var json = await response.Content.ReadAsStringAsync();
            // A deserialization error is logged and gives null, the same as a transport failure,
            // so callers cannot tell the two apart.
            return _jsonService.Deserialize<T>(json);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to deserialize response");
            return null;
        }
    }

    /// <summary>
    /// https://docs.appfoundry.bondhome.io/help/api-get-version
    /// </summary>
    /// <returns></returns>
    public async Task<BondV2VersionDto?> GetVersionAsync()
    {
        return await SendRequestAsync<BondV2VersionDto>(HttpMethod.Get, "/sys/version");
    }

    /// <summary>
    /// https://docs.appfoundry.bondhome.io/help/token
    /// </summary>
    public async Task<BondV2TokenDto?> GetTokenAsync()
    {
        // Sent without a token header.
        var response = await SendRequestAsync<BondV2TokenDto>(HttpMethod.Get, "/token");

        if (response == null)
        {
            _logger.LogError("Failed to get token");
            return null;
        }

        // An empty token in the reply keeps the current one, but the DTO is still returned.
        if (!string.IsNullOrEmpty(response.Token))
            _token = response.Token;

        return response;
    }

    /// <summary>
    /// https://docs.appfoundry.bondhome.io/help/api-get-devices
    /// </summary>
    /// <returns></returns>
    public async Task<BondV2ObjectListDto?> GetDevicesAsync()
    {
        return await SendRequestAsync<BondV2ObjectListDto>(HttpMethod.Get, "/devices", _token);
    }

    /// <summary>
    /// https://docs.appfoundry.bondhome.io/help/api-get-device
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public async Task<BondV2DeviceDto?> GetDeviceDetailsAsync(string id)
    {
        return await SendRequestAsync<BondV2DeviceDto>(HttpMethod.Get, "/devices/" + id, _token);
    }

    /// <summary>
    /// gets the device state as a JsonNode
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public async Task<JsonNode?> GetDeviceStateAsync(string id)
    {
        var response = await SendRequestAsync(HttpMethod.Get, "/devices/" + id + "/state", _token);

        if (response is null)
            return null;

        try
        {
            var body = await response.Content.ReadAsStringAsync();
            // A parse failure, such as an empty body, is logged and gives null.
            return JsonNode.Parse(body);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to deserialize response");
            return null;
        }
    }

    /// <summary>
    /// gets the device state as a strongly typed object
    /// https://docs.appfoundry.bondhome.io/help/api-get-device-state
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public async Task<T?> GetDeviceStateAsync<T>(string id) where T : class
    {
        var node = await GetDeviceStateAsync(id);

        if (node is null)
            return null;

        try
        {
            return JsonSerializer.Deserialize<T>(node);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to deserialize response");
            return null;
        }
    }

    /// <summary>
    /// Gets the device properties
    /// https://docs.appfoundry.bondhome.io/help/api-get-device-properties
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public async Task<string?> GetDevicePropertiesAsync(string id)
    {
        var response = await SendRequestAsync(HttpMethod.Get, "/devices/" + id + "/properties", _token);

        if (response == null)
            return null;

        try
        {
            return await response.Content.ReadAsStringAsync();
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to deserialize response");
            return null;
        }
    }

    /// <summary>
    /// The core of the API, this method allows us to perform actions on devices.
    /// Despite the name, actions are not limited to shades.
    /// 
    /// https://docs.appfoundry.bondhome.io/help/api-execute-action
    /// </summary>
    /// <param name="deviceId"></param>
    /// <param name="action"></param>
    /// <returns></returns>
    public async Task<BondV2ActionResult> PerformDeviceActionAsync(string deviceId, BondV2ActionBase action)
    {
        var urlRelativePath = "/devices/" + deviceId + "/actions/" + action.Action;
        var response = await SendRequestAsync(HttpMethod.Put, urlRelativePath, _token, action.Content);
        // Success is false when the request failed. The response body is not read.
        return new BondV2ActionResult { Success = response?.IsSuccessStatusCode ?? false };
    }

    public async Task<BondV2ActionResult> PerformGroupActionAsync(string groupId, BondV2ActionBase action)
    {
        var urlRelativePath = "/groups/" + groupId + "/actions/" + action.Action;
        var response = await SendRequestAsync(HttpMethod.Put, urlRelativePath, _token, action.Content);
        return new BondV2ActionResult { Success = response?.IsSuccessStatusCode ?? false };
    }
    #endregion

    #region Device/Group Admin

    /// <summary>
    /// Get-or-create: the first call registers the light. The feature flags only apply then, and
    /// later calls return the existing instance unchanged.
    /// </summary>
    public BondV2Light GetLight(string lightFixtureId, bool hasBrightnessFeature = false, bool hasColorFeature = false, bool hasColorTempFeature = false)
    {
        if (!_devices.TryGetValue(lightFixtureId, out var device))
        {
            var newLight = new BondV2Light(_logger, this, lightFixtureId, hasBrightnessFeature, hasColorFeature, hasColorTempFeature);
            _devices.TryAdd(lightFixtureId, newLight);
            return newLight;
        }

        // Ids are shared across all device kinds, so asking for an id already registered as
        // another type throws.
        if (device is not BondV2Light light)
            throw new Exception("There is already a different device with ID " + lightFixtureId);

        return light;
    }

    /// <summary>
    /// Same rule as GetLight: one device per id, and a type mismatch throws.
    /// </summary>
    public BondV2CeilingFan GetCeilingFan(string ceilingFanId)
    {
        if (!_devices.TryGetValue(ceilingFanId, out var device))
        {
            var newCeilingFan = new BondV2CeilingFan(_logger, this, ceilingFanId);
            _devices.TryAdd(ceilingFanId, newCeilingFan);
            return newCeilingFan;
        }

        if (device is not BondV2CeilingFan ceilingFan)
            throw new Exception("There is already a different device with ID " + ceilingFanId);
        
        return ceilingFan;
    }
    
    public BondV2MotorizedShade GetMotorizedShade(string motorizedShadeId)
    {
        if (!_devices.TryGetValue(motorizedShadeId, out var device))
        {
            var newMotorizedShade = new BondV2MotorizedShade(_logger, this, motorizedShadeId);
            _devices.TryAdd(motorizedShadeId, newMotorizedShade);
            return newMotorizedShade;
        }

        if (device is not BondV2MotorizedShade motorizedShade)
            throw new Exception("There is already a different device with ID " + motorizedShadeId);

        return motorizedShade;
    }
    
    public BondV2FireFeature GetFireFeature(string fireFeatureId)
    {
        if (!_devices.TryGetValue(fireFeatureId, out var device))
        {
            var newFireFeature = new BondV2FireFeature(_logger, this, fireFeatureId);
            _devices.TryAdd(fireFeatureId, newFireFeature);
            return newFireFeature;
        }

        if (device is not BondV2FireFeature fireFeature)
            throw new Exception("There is already a different device with ID " + fireFeatureId);
        
        return fireFeature;
    }
    
    public BondV2FireplaceWithTimer GetFireplaceWithTimer(string fireplaceWithTimerId)
    {
        if (!_devices.TryGetValue(fireplaceWithTimerId, out var device))
        {
            var newFireplaceWithTimer = new BondV2FireplaceWithTimer(_logger, this, fireplaceWithTimerId);
            _devices.TryAdd(fireplaceWithTimerId, newFireplaceWithTimer);
            return newFireplaceWithTimer;
        }

        if (device is not BondV2FireplaceWithTimer fireplaceWithTimer)
            throw new Exception("There is already a different device with ID " + fireplaceWithTimerId);
        
        return fireplaceWithTimer;
    }

    public BondV2FireplaceWithFan GetFireplaceWithFan(string fireplaceWithFanId)
    {
        if (!_devices.TryGetValue(fireplaceWithFanId, out var device))
        {
            var newFireplaceWithFan = new BondV2FireplaceWithFan(_logger, this, fireplaceWithFanId);
            _devices.TryAdd(fireplaceWithFanId, newFireplaceWithFan);
            return newFireplaceWithFan;
        }

        if (device is not BondV2FireplaceWithFan fireplaceWithFan)
            throw new Exception("There is already a different device with ID " + fireplaceWithFanId);
        
        return fireplaceWithFan;
    }
    
    public BondV2AirFlowSystem GetAirFlowSystem(string airFlowSystemId)
    {
        if (!_devices.TryGetValue(airFlowSystemId, out var device))
        {
            var newAirFlowSystem = new BondV2AirFlowSystem(_logger, this, airFlowSystemId);
            _devices.TryAdd(airFlowSystemId, newAirFlowSystem);
            return newAirFlowSystem;
        }

        if (device is not BondV2AirFlowSystem airFlowSystem)
            throw new Exception("There is already a different device with ID " + airFlowSystemId);
        
        return airFlowSystem;
    }
    
    public BondV2Relay GetRelay(string relayId)
    {
        if (!_devices.TryGetValue(relayId, out var device))
        {
            var newRelay = new BondV2Relay(_logger, this, relayId);
            _devices.TryAdd(relayId, newRelay);
            return newRelay;
        }

        if (device is not BondV2Relay relay)
            throw new Exception("There is already a different device with ID " + relayId);
        
        return relay;
    }

    /// <summary>
    /// Find a group on the shard. Groups will be considered shared (ie added to multiple shards)
    /// when someone calls <see cref="AddGroup"/>
    /// </summary>
    /// <param name="groupId"></param>
    /// <returns></returns>
    public BondV2Group GetGroup(string groupId)
    {
        // A group created here points only at this service. Use AddGroup to share one group across
        // several services.
        if (!_groups.TryGetValue(groupId, out var group))
        {
            var newGroup = new BondV2Group(_logger, new[] { this }, groupId);
            _groups.Add(groupId, newGroup);
            return newGroup;
        }

        return group;
    }

    /// <summary>
    /// Add a group to the shard. This will also add the group to the shard if it's not already present.
    /// </summary>
    /// <param name="group"></param>
    /// <returns></returns>
    public bool AddGroup(BondV2Group group)
    {
        // avoid adding the same group twice
        if (_groups.ContainsKey(group.Id))
        {
            // This is checked before AddGroupShard, so a rejected call leaves the group untouched.
            _logger.LogError("Group {Id} already exists on shard {Shard}", group.Id, IpAddress);
            return false;
        }

        // add this shard to the group
        if (!group.AddGroupShard(this))
        {
            _logger.LogError("Group {Id} already points to shard {Shard}", group.Id, IpAddress);
            return false;
        }

        // add the group to the shard
        _groups.Add(group.Id, group);

        // The group is registered only after it accepted this shard, so both sides stay in step.
        return true;
    }

    #endregion

    /// <summary>
    /// The BOND API does not seem to support BPUP group UDP messages, so we have to poll the group state.
    /// We'll prefer observing the member devices which seem to work fine.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="dto"></param>
    private void BpupEventHandler(object? sender, BpupUpdateDto? dto)
    {
        // Runs on the UDP receive loop's thread, so it reads the device registry alongside callers
        // on other threads.
        if (dto is null)
        {
            _logger.LogDebug("null BPUP event received");
            return;
        }

        _logger.LogTrace("Bpup event received {@dto}", dto);

        //
        // Pass to objects as needed
        //

        // no topic, we'll not be able to route it
        if (string.IsNullOrEmpty(dto.Topic))
            return;

        // potentially, we'll pass the event to a device if we managed to extract the ID
        var match = BondV2ApiRegex.BpupTopicDeviceRegex().Match(dto.Topic);
        // Topics that do not start with "devices/" are dropped, so group topics are never routed.
        if (!match.Success)
            return;

        // find the device if its on this shard
        if (!_devices.TryGetValue(match.Groups[1].Value, out var device))
        {
            _logger.LogDebug("No device found for id={id}", match.Groups[1].Value);
            return;
        }

        // pass state
        switch (match.Groups[2].Value)
        {
            // Only state updates that carry a body are forwarded. "actions" and any other subtopic
            // are ignored.
            case "state" when dto.Body.HasValue:
                device.ProcessBpupStatusUpdate(dto.Body.Value);
                break;
            case "actions":
                break;
        }
    }
}
