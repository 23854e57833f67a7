/*
 * Contract with three async pairing commands, each returning a BondV2ActionResult.
 */
namespace BondV2Control.Models.Actions.Pair;

public interface IBondV2PairFeature
{
    Task<BondV2ActionResult> PairAsync();
    Task<BondV2ActionResult> UnpairAsync();
    Task<BondV2ActionResult> UnpairSelfAsync();
}
