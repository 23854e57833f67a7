/*
 * Sends a stop action to a BondV2Group and returns the awaited result of the group's
 * PerformGroupActionAsync unchanged.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Misc;
using BondV2Control.Models.Groups;

namespace BondV2Control.Extensions;

public static class BondV2MiscGroupExtensions
{
    public static async Task<BondV2ActionResult> StopAsync(this BondV2Group group)
    {
        var action = new BondV2StopAction();
        return await group.PerformGroupActionAsync(action);
    }
}
