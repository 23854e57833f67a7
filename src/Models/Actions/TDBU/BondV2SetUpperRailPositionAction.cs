using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.TDBU;

/// <summary>
/// Represents an action to set the position of the top rail of a Bond device.
/// </summary>
public record BondV2SetUpperRailPositionAction : BondV2ActionBase
{
    /// <inheritdoc />
    public BondV2SetUpperRailPositionAction(int position)
        : base(Action: "SetUpperRailPosition", new BondV2IntFieldValueDto(position))
    {
    }
}
