/*
 * Builds a SetDirection action, wrapping the direction integer with no range check in a
 * BondV2IntFieldValueDto as content.
 */
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.Direction;

public record BondV2SetDirectionAction : BondV2ActionBase
{
    public BondV2SetDirectionAction(int direction) : base(
        Action: "SetDirection",
        Content: new BondV2IntFieldValueDto(direction))
    {
    }
}
