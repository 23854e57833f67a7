/*
 * Sends one action to a group across several API service instances, the shards, and folds their
 * outcomes into a single result.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Services;
using Microsoft.Extensions.Logging;

namespace BondV2Control.Models.Groups;

public class BondV2Group
{
    private readonly ILogger _logger;
    
    private BondV2ApiService[] _shards;
    
    public string Id { get; init; }

    public BondV2Group(ILogger logger, BondV2ApiService[] shards, string id)
    {
        _logger = logger;
        _shards = shards;
        Id = id;
    }

    public async Task<BondV2ActionResult> PerformGroupActionAsync(BondV2ActionBase action)
    {
        bool hasError = false;
        // Shards are awaited one after another. A throwing or failing shard is recorded but does
        // not stop the rest, and any failure makes Success false. With no shards, Success is true.
        foreach (var shard in _shards)
        {
            try
            {
                var result = await shard.PerformGroupActionAsync(Id, action);
                hasError = hasError || !result.Success;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to perform group action {Action} on shard {Shard}", action.Action, shard.IpAddress);
                hasError = true;
            }
        }

        return new BondV2ActionResult {Success = !hasError};
    }

    internal bool AddGroupShard(BondV2ApiService shard)
    {
        // Shards are matched by IP address, so a second service for the same address is rejected
        // with false and the array is left unchanged.
        if (_shards.Any(x => x.IpAddress == shard.IpAddress)) return false;
        var extended = new BondV2ApiService[_shards.Length + 1];
        Array.Copy(_shards, extended, _shards.Length);
        extended[^1] = shard;
        _shards = extended;
        return true;
    }
}
