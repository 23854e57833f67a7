/*
 * Sends open, close and toggle actions to a BondV2Group. None of them takes arguments, and each
 * returns the awaited result of the group's PerformGroupActionAsync.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Open;
using BondV2Control.Models.Groups;

namespace BondV2Control.Extensions;

public static class BondV2OpenFeatureGroupExtensions
{
    public static async Task<BondV2ActionResult> OpenAsync(this BondV2Group group)
    {
        var action = new BondV2OpenAction();
        return await group.PerformGroupActionAsync(action);
    }

    public static async Task<BondV2ActionResult> CloseAsync(this BondV2Group group)
    {
        var action = new BondV2CloseAction();
        return await group.PerformGroupActionAsync(action);
    }

    /// <summary>
    /// Builds the toggle action without reading any open state first.
    /// </summary>
    public static async Task<BondV2ActionResult> ToggleOpenAsync(this BondV2Group group)
    {
        var action = new BondV2ToggleOpenAction();
        return await group.PerformGroupActionAsync(action);
    }
}
