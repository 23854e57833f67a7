/*
 * Contract with one async StopAsync command returning a BondV2ActionResult.
 */
namespace BondV2Control.Models.Actions.Misc;

public interface IBondV2StopAction
{
    Task<BondV2ActionResult> StopAsync();
}
