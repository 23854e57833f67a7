using System.ComponentModel.DataAnnotations;
using BondV2Control.Models.Json;
using System.Text.Json.Serialization;
namespace BondV2Control.Models.Actions.Position;

/// <summary>
/// Represents an action to decrease the position of a Bond device.
/// </summary>
public record BondV2DecreasePositionAction : BondV2ActionBase
{
    /// <inheritdoc />
    public BondV2DecreasePositionAction(int amount)
        : base(Action: "DecreasePosition", new BondV2IntFieldValueDto(amount))
    {
    }
}
