/*
 * Sends a preset action with no arguments to a BondV2Group and returns the awaited result of the
 * group's PerformGroupActionAsync unchanged.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Preset;
using BondV2Control.Models.Groups;

namespace BondV2Control.Extensions;

public static class BondV2PresetFeatureGroupExtensions
{
    public static async Task<BondV2ActionResult> PresetAsync(this BondV2Group group)
    {
        var action = new BondV2PresetAction();
        return await group.PerformGroupActionAsync(action);
    }
}
