/*
 * Builds a DecreaseFlame action, wrapping the amount with no range check in a
 * BondV2IntFieldValueDto as content.
 */
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.Flame;

public record BondV2DecreaseFlameAction : BondV2ActionBase
{
    public BondV2DecreaseFlameAction(int amount) : base(
        Action: "DecreaseFlame",
        Content: new BondV2IntFieldValueDto(amount))
    {
    }
}
