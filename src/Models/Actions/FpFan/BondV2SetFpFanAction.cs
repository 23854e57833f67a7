/*
 * Builds a SetFpFan action for a speed and refuses speeds below 1.
 */
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.FpFan;

public record BondV2SetFpFanAction : BondV2ActionBase
{
    public BondV2SetFpFanAction(int speed) : 
        base(
            Action: "SetFpFan",
            Content: new BondV2IntFieldValueDto(speed))
    {
        // The base constructor has already run with this speed, so the check only keeps the object
        // from being returned: 0 or -3 throw, 1 passes.
        if (speed < 1)
        {
            throw new ArgumentOutOfRangeException(
                nameof(speed), 
                "Speed must be positive");
        }
    }
}
