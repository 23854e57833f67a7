/*
 * Sends brightness actions to a BondV2Group. Each method wraps its integer argument in the
 * matching brightness action record, awaits the group's PerformGroupActionAsync with it, and
 * returns that result unchanged. Nothing here checks ranges, so any integer reaches the action as
 * given.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Brightness;
using BondV2Control.Models.Groups;

namespace BondV2Control.Extensions;

public static class BondV2BrightnessFeatureGroupExtensions
{
    public static async Task<BondV2ActionResult> SetBrightnessAsync(this BondV2Group group, int brightness)
    {
        var action = new BondV2SetBrightnessAction(brightness);
        return await group.PerformGroupActionAsync(action);
    }

    public static async Task<BondV2ActionResult> IncreaseBrightnessAsync(this BondV2Group group, int increment)
    {
        var action = new BondV2IncreaseBrightnessAction(increment);
        return await group.PerformGroupActionAsync(action);
    }

    public static async Task<BondV2ActionResult> DecreaseBrightnessAsync(this BondV2Group group, int decrement)
    {
        var action = new BondV2DecreaseBrightnessAction(decrement);
        return await group.PerformGroupActionAsync(action);
    }

    /// <summary>
    /// Takes a step amount like IncreaseBrightnessAsync but builds the cycle action; how the step
    /// is applied is up to that action.
    /// </summary>
    public static async Task<BondV2ActionResult> CycleBrightnessAsync(this BondV2Group group, int increment)
    {
        var action = new BondV2CycleBrightnessAction(increment);
        return await group.PerformGroupActionAsync(action);
    }
}
