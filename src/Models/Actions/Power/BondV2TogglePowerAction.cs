using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace BondV2Control.Models.Actions.Power;

/// <summary>
/// Represents an action to toggle the power of a device.
/// </summary>
public record BondV2TogglePowerAction : BondV2ActionBase
{
    /// <inheritdoc />
    public BondV2TogglePowerAction()
        : base("TogglePower", "{}")
    {
    }
}
