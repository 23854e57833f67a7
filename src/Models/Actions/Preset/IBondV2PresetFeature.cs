/*
 * Contract with one async PresetAsync command returning a BondV2ActionResult.
 */
namespace BondV2Control.Models.Actions.Preset;

public interface IBondV2PresetFeature
{
    Task<BondV2ActionResult> PresetAsync();
}
