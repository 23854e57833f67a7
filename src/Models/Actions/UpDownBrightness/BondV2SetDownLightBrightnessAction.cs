/*
 * Builds a "SetDownLightBrightness" action that carries the brightness as its integer argument,
 * with no range check here.
 */
using System.ComponentModel.DataAnnotations;
using BondV2Control.Models.Json;
using System.Text.Json.Serialization;
namespace BondV2Control.Models.Actions.UpDownBrightness;

public record BondV2SetDownLightBrightnessAction : BondV2ActionBase
{
    public BondV2SetDownLightBrightnessAction(int brightness)
        : base(Action: "SetDownLightBrightness", new BondV2IntFieldValueDto(brightness))
    {
    }
}
