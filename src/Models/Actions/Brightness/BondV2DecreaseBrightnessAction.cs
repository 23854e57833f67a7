/*
 * Action named DecreaseBrightness that carries its amount as a BondV2IntFieldValueDto.
 */
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.Brightness;

public record BondV2DecreaseBrightnessAction : BondV2ActionBase
{
    public BondV2DecreaseBrightnessAction(int amount) : base(
        "DecreaseBrightness",
        new BondV2IntFieldValueDto(amount))
    {
    }
}
