using System.ComponentModel.DataAnnotations;
using BondV2Control.Models.Json;
using System.Text.Json.Serialization;
namespace BondV2Control.Models.Actions.Timer;

/// <summary>
/// Represents an action to set a timer on a Bond device.
/// </summary>
public record BondV2SetTimerAction : BondV2ActionBase
{
    /// <summary>
    /// The timer length is in seconds and is sent as given, with no range check.
    /// </summary>
    public BondV2SetTimerAction(int seconds)
        : base(Action: "SetTimer", new BondV2IntFieldValueDto(seconds))
    {
    }
}
