/*
 * Gives every feature the logger, API service and device id it is built with. It wraps logging so
 * each error message carries that id as a structured property.
 */
using Microsoft.Extensions.Logging;
using BondV2Control.Services;


namespace BondV2Control.Models.Features;

public abstract class BondV2FeatureBase
{
    /// <summary>
    /// The logger is private, so subclasses log only through the helpers below.
    /// </summary>
    private readonly ILogger Logger;
    protected readonly BondV2ApiService ApiService;
    protected readonly string Id;

    public BondV2FeatureBase(ILogger logger, BondV2ApiService apiService, string id)
    {
        Logger = logger;
        ApiService = apiService;
        Id = id;
    }

    protected void LogError(Exception e, string message)
    {
        Logger.LogError(e, "Device {id} Error: {msg}", Id, message);
    }
    
    protected void LogError(string message)
    {
        Logger.LogError("Device {id} Error: {msg}", Id, message);
    }

    protected void LogStatusException(Exception e)
    {
        Logger.LogError(e, "Error reading status of Device {id}", Id);
    }
}
