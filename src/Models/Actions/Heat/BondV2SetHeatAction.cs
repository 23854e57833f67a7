/*
 * Builds a SetHeat action, wrapping the heat level with no range check in a
 * BondV2IntFieldValueDto.
 */
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.Heat;

public record BondV2SetHeatAction : BondV2ActionBase
{
    public BondV2SetHeatAction(int heat) : base(
        Action: "SetHeat",
        Content: new BondV2IntFieldValueDto(heat))
    {
    }
}
