/*
 * Builds an IncreaseHeat action, wrapping the amount with no range check in a
 * BondV2IntFieldValueDto as content.
 */
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.Heat;

public record BondV2IncreaseHeatAction : BondV2ActionBase
{
    public BondV2IncreaseHeatAction(int amount) : base(
        Action: "IncreaseHeat",
        Content: new BondV2IntFieldValueDto(amount))
    {
    }
}
