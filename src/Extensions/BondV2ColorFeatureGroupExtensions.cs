/*
 * Sends color actions to a BondV2Group. Each method builds one color action record from its
 * arguments and returns the awaited result of the group's PerformGroupActionAsync.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Color;
using BondV2Control.Models.Groups;

namespace BondV2Control.Extensions;

public static class BondV2ColorFeatureGroupExtensions
{
    public static async Task<BondV2ActionResult> SetRgbAsync(this BondV2Group group, int red, int green, int blue)
    {
        var action = new BondV2SetRgbAction(red, green, blue);
        return await group.PerformGroupActionAsync(action);
    }

    /// <summary>
    /// The values go to the action in hue, saturation, value order, and nothing converts them to
    /// RGB here.
    /// </summary>
    public static async Task<BondV2ActionResult> SetHsvAsync(this BondV2Group group, int hue, int saturation, int value)
    {
        var action = new BondV2SetHsvAction(hue, saturation, value);
        return await group.PerformGroupActionAsync(action);
    }

    /// <summary>
    /// Takes no argument, so the preset action is built with its parameterless constructor.
    /// </summary>
    public static async Task<BondV2ActionResult> CycleColorPresetAsync(this BondV2Group group)
    {
        var action = new BondV2CycleColorPresetAction();
        return await group.PerformGroupActionAsync(action);
    }

    public static async Task<BondV2ActionResult> CycleColorAsync(this BondV2Group group, int degrees)
    {
        var action = new BondV2CycleColorAction(degrees);
        return await group.PerformGroupActionAsync(action);
    }
}
