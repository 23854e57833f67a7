/*
 * Builds a CycleColor action, passing the amount unchanged inside a BondV2IntFieldValueDto as its
 * content.
 */
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.Color;

public record BondV2CycleColorAction : BondV2ActionBase
{
    public BondV2CycleColorAction(int amount) : base(
        Action: "CycleColor",
        Content: new BondV2IntFieldValueDto(amount))
    {
    }
}
