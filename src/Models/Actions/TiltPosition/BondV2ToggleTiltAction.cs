using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
namespace BondV2Control.Models.Actions.TiltPosition;

/// <summary>
/// Represents an action to open or close the tilt of the Bond device.
/// </summary>
public record BondV2ToggleTiltAction : BondV2ActionBase
{
    /// <inheritdoc />
    public BondV2ToggleTiltAction()
        : base(Action: "ToggleTilt", "{}")
    {
    }
}
