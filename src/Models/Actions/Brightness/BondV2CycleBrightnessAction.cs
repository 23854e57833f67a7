/*
 * Builds a CycleBrightness action whose content wraps the given amount, with no range check, in a
 * BondV2IntFieldValueDto.
 */
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.Brightness;

public record BondV2CycleBrightnessAction : BondV2ActionBase
{
    public BondV2CycleBrightnessAction(int amount) : base(
        Action: "CycleBrightness",
        Content: new BondV2IntFieldValueDto(amount))
    {
    }
}
