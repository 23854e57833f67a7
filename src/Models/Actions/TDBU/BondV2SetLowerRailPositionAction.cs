using System.ComponentModel.DataAnnotations;
using BondV2Control.Models.Json;
using System.Text.Json.Serialization;
namespace BondV2Control.Models.Actions.TDBU;

/// <summary>
/// Represents an action to set the position of the bottom rail of a Bond device.
/// </summary>
public record BondV2SetLowerRailPositionAction : BondV2ActionBase
{
    /// <inheritdoc />
    public BondV2SetLowerRailPositionAction(int position)
        : base(Action: "SetLowerRailPosition", new BondV2IntFieldValueDto(position))
    {
    }
}
