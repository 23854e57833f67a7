/*
 * Carries whether a device action succeeded; SuccessResult and FailureResult build the two preset
 * outcomes with Success already set.
 */
namespace BondV2Control.Models.Actions;

public class BondV2ActionResult
{
    public required bool Success { get; init; }

    public static BondV2ActionResult SuccessResult()
    {
        return new BondV2ActionResult { Success = true };
    }

    public static BondV2ActionResult FailureResult()
    {
        return new BondV2ActionResult { Success = false };
    }
}
