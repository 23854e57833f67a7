using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace BondV2Control.Models.Actions.Power;

/// <summary>
/// Represents an action to turn off a Bond device.
/// </summary>
public record BondV2TurnOffAction : BondV2ActionBase
{
    /// <inheritdoc />
    public BondV2TurnOffAction()
        : base(Action: "TurnOff", "{}")
    {
    }
}
