using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace BondV2Control.Models.Actions.Power;

/// <summary>
/// Represents an action to turn on a device.
/// </summary>
public record BondV2TurnOnAction : BondV2ActionBase
{
    /// <inheritdoc />
    public BondV2TurnOnAction()
        : base(Action: "TurnOn", "{}")
    {
    }
}
