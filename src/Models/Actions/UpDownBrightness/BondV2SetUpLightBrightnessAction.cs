/*
 * Builds a "SetUpLightBrightness" action that carries the brightness as its integer argument, with
 * no range check here.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.UpDownBrightness;

public record BondV2SetUpLightBrightnessAction : BondV2ActionBase
{
    public BondV2SetUpLightBrightnessAction(int brightness)
        : base(Action: "SetUpLightBrightness", new BondV2IntFieldValueDto(brightness))
    {
    }
}
