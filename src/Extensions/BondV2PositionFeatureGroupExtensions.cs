/*
 * Sends position actions to a BondV2Group. Each method wraps its integer in the matching action
 * record and returns the awaited result of the group's PerformGroupActionAsync.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Position;
using BondV2Control.Models.Groups;

namespace BondV2Control.Extensions;

public static class BondV2PositionFeatureGroupExtensions
{
    public static async Task<BondV2ActionResult> IncreasePositionAsync(this BondV2Group group, int amount)
    {
        var action = new BondV2IncreasePositionAction(amount);
        return await group.PerformGroupActionAsync(action);
    }

    public static async Task<BondV2ActionResult> DecreasePositionAsync(this BondV2Group group, int amount)
    {
        var action = new BondV2DecreasePositionAction(amount);
        return await group.PerformGroupActionAsync(action);
    }

    /// <summary>
    /// Unlike the increase and decrease methods, this passes a target position rather than an
    /// amount. The value goes through unchecked.
    /// </summary>
    public static async Task<BondV2ActionResult> SetPositionAsync(this BondV2Group group, int position)
    {
        var action = new BondV2SetPositionAction(position);
        return await group.PerformGroupActionAsync(action);
    }
}
