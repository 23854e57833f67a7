/*
 * Sends a single hold action to a BondV2Group and returns the awaited result of the group's
 * PerformGroupActionAsync unchanged.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Hold;
using BondV2Control.Models.Groups;

namespace BondV2Control.Extensions;

public static class BondV2HoldFeatureGroupExtensions
{
    public static async Task<BondV2ActionResult> HoldAsync(this BondV2Group group)
    {
        var action = new BondV2HoldAction();
        return await group.PerformGroupActionAsync(action);
    }
}
