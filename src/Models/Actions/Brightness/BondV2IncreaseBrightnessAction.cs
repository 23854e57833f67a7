/*
 * Action named IncreaseBrightness that carries its amount as a BondV2IntFieldValueDto.
 */
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.Brightness;

public record BondV2IncreaseBrightnessAction : BondV2ActionBase
{
    public BondV2IncreaseBrightnessAction(int amount) : base(
        "IncreaseBrightness",
        new BondV2IntFieldValueDto(amount))
    {
    }
}
