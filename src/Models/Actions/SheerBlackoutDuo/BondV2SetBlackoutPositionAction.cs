using System.ComponentModel.DataAnnotations;
using BondV2Control.Models.Json;
using System.Text.Json.Serialization;
namespace BondV2Control.Models.Actions.SheerBlackoutDuo;

/// <summary>
/// Represents an action to set the position of the blackout of a Bond device.
/// </summary>
public record BondV2SetBlackoutPositionAction : BondV2ActionBase
{
    /// <inheritdoc />
    public BondV2SetBlackoutPositionAction(int position)
        : base(Action: "SetBlackoutPosition", new BondV2IntFieldValueDto(position))
    {
    }
}
