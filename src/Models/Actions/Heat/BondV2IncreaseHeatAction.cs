using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.Heat;

public record BondV2IncreaseHeatAction : BondV2ActionBase
{
    /// <summary>
    /// Sends the amount unchecked, so zero or negative values pass through.
    /// </summary>
    public BondV2IncreaseHeatAction(int amount) : base(
        actionName: "IncreaseHeat",
        argument: new BondV2IntFieldValueDto(amount))
    {
    }
}
