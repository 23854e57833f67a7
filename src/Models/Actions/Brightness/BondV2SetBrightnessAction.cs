/*
 * Action named SetBrightness that carries its value as a BondV2IntFieldValueDto.
 */
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.Brightness;

public record BondV2SetBrightnessAction : BondV2ActionBase
{
    public BondV2SetBrightnessAction(int brightness) : base("SetBrightness", new BondV2IntFieldValueDto(brightness))
    {
    }
}
