/*
 * Contract with a single async hold command that returns a BondV2ActionResult.
 */
namespace BondV2Control.Models.Actions.Hold;

public interface IBondV2HoldFeature
{
    Task<BondV2ActionResult> HoldAsync();
}
