/*
 * Sends color temperature actions to a BondV2Group. Each method builds one action record, passes
 * it to the group's PerformGroupActionAsync and returns that awaited result as is. No kelvin value
 * is checked or clamped here.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.ColorTemp;
using BondV2Control.Models.Groups;

namespace BondV2Control.Extensions;

public static class BondV2ColorTempFeatureGroupExtensions
{
    public static async Task<BondV2ActionResult> SetColorTemperatureAsync(this BondV2Group group, int kelvin)
    {
        var action = new BondV2SetColorTempAction(kelvin);
        return await group.PerformGroupActionAsync(action);
    }

    /// <summary>
    /// Increase, decrease and cycle all take a parameter named kelvin and pass it unchanged into
    /// their own action type, as the set method does.
    /// </summary>
    public static async Task<BondV2ActionResult> IncreaseColorTemperatureAsync(this BondV2Group group, int kelvin)
    {
        var action = new BondV2IncreaseColorTempAction(kelvin);
        return await group.PerformGroupActionAsync(action);
    }

    public static async Task<BondV2ActionResult> DecreaseColorTemperatureAsync(this BondV2Group group, int kelvin)
    {
        var action = new BondV2DecreaseColorTempAction(kelvin);
        return await group.PerformGroupActionAsync(action);
    }

    public static async Task<BondV2ActionResult> CycleColorTemperatureAsync(this BondV2Group group, int kelvin)
    {
        var action = new BondV2CycleColorTempAction(kelvin);
        return await group.PerformGroupActionAsync(action);
    }

    /// <summary>
    /// The preset cycle is the only method here that takes no value.
    /// </summary>
    public static async Task<BondV2ActionResult> CycleColorTemperaturePresetAsync(this BondV2Group group)
    {
        var action = new BondV2CycleColorTempPresetAction();
        return await group.PerformGroupActionAsync(action);
    }
}
