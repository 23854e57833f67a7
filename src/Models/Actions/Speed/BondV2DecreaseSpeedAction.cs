/*
 * Builds a "DecreaseSpeed" action whose integer argument is nSpeeds.
 */
using System.ComponentModel.DataAnnotations;
using BondV2Control.Models.Json;
using System.Text.Json.Serialization;
namespace BondV2Control.Models.Actions.Speed;

public record BondV2DecreaseSpeedAction : BondV2ActionBase
{
    public BondV2DecreaseSpeedAction(int nSpeeds)
        : base(Action: "DecreaseSpeed", new BondV2IntFieldValueDto(nSpeeds))
    {
        // This runs after the base call has already built the argument, and any value below one,
        // such as 0, throws.
        if (nSpeeds < 1)
            throw new ArgumentOutOfRangeException(nameof(nSpeeds), "Speed must be positive");
    }
}
