/*
 * Builds a SetFlame action, wrapping the flame level with no range check in a
 * BondV2IntFieldValueDto as content.
 */
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.Flame;

public record BondV2SetFlameAction : BondV2ActionBase
{
    public BondV2SetFlameAction(int flame) : base(
        Action: "SetFlame",
        Content: new BondV2IntFieldValueDto(flame))
    {
    }
}
