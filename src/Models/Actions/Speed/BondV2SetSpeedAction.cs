using System.ComponentModel.DataAnnotations;
using BondV2Control.Models.Json;
using System.Text.Json.Serialization;
namespace BondV2Control.Models.Actions.Speed;

/// <summary>
/// Represents an action to set the speed of a Bond device.
/// </summary>
public record BondV2SetSpeedAction : BondV2ActionBase
{
    /// <summary>
    /// Sets an absolute speed level, where 1 is the lowest valid value.
    /// </summary>
    public BondV2SetSpeedAction(int speed)
        : base(Action: "SetSpeed", new BondV2IntFieldValueDto(speed))
    {
        // Speed 0 is rejected, so this command cannot switch the fan off; TurnOff covers that
        // case.
        if (speed < 1)
            throw new ArgumentOutOfRangeException(nameof(speed), "Speed must be positive");
    }
}
