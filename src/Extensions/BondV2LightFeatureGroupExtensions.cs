/*
 * Switches a BondV2Group's light with parameterless actions. Each method builds one light action
 * record and returns the awaited result of the group's PerformGroupActionAsync.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Light;
using BondV2Control.Models.Groups;

namespace BondV2Control.Extensions;

public static class BondV2LightFeatureGroupExtensions
{
    public static async Task<BondV2ActionResult> TurnLightOnAsync(this BondV2Group group)
    {
        var action = new BondV2TurnLightOnAction();
        return await group.PerformGroupActionAsync(action);
    }

    public static async Task<BondV2ActionResult> TurnLightOffAsync(this BondV2Group group)
    {
        var action = new BondV2TurnLightOffAction();
        return await group.PerformGroupActionAsync(action);
    }

    /// <summary>
    /// Builds the toggle action and sends it like the on and off methods do. Nothing here reads the
    /// light's current state.
    /// </summary>
    public static async Task<BondV2ActionResult> ToggleLightAsync(this BondV2Group group)
    {
        var action = new BondV2ToggleLightAction();
        return await group.PerformGroupActionAsync(action);
    }
}
