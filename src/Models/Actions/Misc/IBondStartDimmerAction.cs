/*
 * Contract with one async StartDimmerAsync command returning a BondV2ActionResult.
 */
namespace BondV2Control.Models.Actions.Misc;

public interface IBondStartDimmerAction
{
    Task<BondV2ActionResult> StartDimmerAsync();
}
