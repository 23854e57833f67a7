/*
 * Builds an IncreaseFlame action, wrapping the amount with no range check in a
 * BondV2IntFieldValueDto as content.
 */
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.Flame;

public record BondV2IncreaseFlameAction : BondV2ActionBase
{
    public BondV2IncreaseFlameAction(int amount) : base(
        Action: "IncreaseFlame",
        Content: new BondV2IntFieldValueDto(amount))
    {
    }
}
