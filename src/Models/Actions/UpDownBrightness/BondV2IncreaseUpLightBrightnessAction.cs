/*
 * Builds an "IncreaseUpLightBrightness" action with amount as its integer argument, and no check
 * is made, so zero or negative values pass through.
 */
using System.ComponentModel.DataAnnotations;
using BondV2Control.Models.Json;
using System.Text.Json.Serialization;

namespace BondV2Control.Models.Actions.UpDownBrightness;

public record BondV2IncreaseUpLightBrightnessAction : BondV2ActionBase
{
    public BondV2IncreaseUpLightBrightnessAction(int amount)
        : base(Action: "IncreaseUpLightBrightness", new BondV2IntFieldValueDto(amount))
    {
    }
}
