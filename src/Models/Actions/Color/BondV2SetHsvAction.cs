/*
 * Builds a SetHSV action, passing h, s and v in that order, with no range check, to a BondV2HsvDto
 * as content.
 */
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.Color;

public record BondV2SetHsvAction : BondV2ActionBase
{
    public BondV2SetHsvAction(int h, int s, int v) : base(
        Action: "SetHSV",
        Content: new BondV2HsvDto(h, s, v))
    {

    }
}
