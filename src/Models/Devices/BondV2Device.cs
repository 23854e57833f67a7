/*
 * Provides the shared base for device models. It keeps the logger, API service and device id,
 * forwards state reads to the service, and offers logging helpers to subclasses. Subclasses send
 * commands through the protected ApiService with Id. Each subclass must implement
 * ProcessBpupStatusUpdate, the internal hook through which pushed status JSON reaches the device.
 */
using BondV2Control.Services;

using Microsoft.Extensions.Logging;

using System.Text.Json;
using System.Text.Json.Nodes;


namespace BondV2Control.Models.Devices;

public abstract class BondV2Device
{
    private readonly ILogger _logger;
    protected readonly BondV2ApiService ApiService;
    protected readonly string Id;
        
    /// <summary>
    /// Each subclass parses the pushed JSON element itself; the base adds no exception handling
    /// around this call.
    /// </summary>
    internal abstract void ProcessBpupStatusUpdate(JsonElement dto);

    public BondV2Device(ILogger logger, BondV2ApiService apiService, string id)
    {
        _logger = logger;
        this.ApiService = apiService;
        this.Id = id;
    }

    public async Task<JsonNode?> GetStateAsync() 
    {
        return await ApiService.GetDeviceStateAsync(Id);
    }

    public async Task<T?> GetStateAsync<T>() where T : class
    {
        return await ApiService.GetDeviceStateAsync<T>(Id);
    }

    protected void LogError(String message)
    {
        _logger.LogError("Device {id} Error: {msg}", Id, message);
    }

    protected void LogStatusTrace(Object? obj)
    {
        _logger.LogTrace("Device {id} Status {@status}", Id, obj);
    }

    protected void LogStatusException(Exception e)
    {
        _logger.LogError(e, "Failed to update status of Device {id}", Id);
    }




}
