/*
 * Builds a SetRGB action, passing r, g and b in that order, with no range check, to a
 * BondV2RgbDto.
 */
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.Color;

public record BondV2SetRgbAction : BondV2ActionBase
{
    public BondV2SetRgbAction(int r, int g, int b) : base(
        Action: "SetRGB",
        Content: new BondV2RgbDto(r,g,b))
    {
    }
}
