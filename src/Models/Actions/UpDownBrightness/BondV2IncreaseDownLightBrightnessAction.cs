/*
 * Builds an "IncreaseDownLightBrightness" action with amount as its integer argument, and no check
 * is made, so zero or negative values pass through.
 */
using System.ComponentModel.DataAnnotations;
using BondV2Control.Models.Json;
using System.Text.Json.Serialization;

namespace BondV2Control.Models.Actions.UpDownBrightness;

public record BondV2IncreaseDownLightBrightnessAction : BondV2ActionBase
{
    public BondV2IncreaseDownLightBrightnessAction(int amount)
        : base(Action: "IncreaseDownLightBrightness", new BondV2IntFieldValueDto(amount))
    {
    }
}
