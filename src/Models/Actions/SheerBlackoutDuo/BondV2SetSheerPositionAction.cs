using System.ComponentModel.DataAnnotations;
using BondV2Control.Models.Json;
using System.Text.Json.Serialization;
namespace BondV2Control.Models.Actions.SheerBlackoutDuo;

/// <summary>
/// Represents an action to set the position of the sheer of a Bond device.
/// </summary>
public record BondV2SetSheerPositionAction : BondV2ActionBase
{
    /// <inheritdoc />
    public BondV2SetSheerPositionAction(int position)
        : base(Action: "SetSheerPosition", new BondV2IntFieldValueDto(position))
    {
    }
}
