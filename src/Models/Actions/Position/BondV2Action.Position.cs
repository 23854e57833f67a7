namespace BondV2Control.Models.Actions.Position;
using BondV2Control.Models.Json;

/// <summary>
/// "IncreasePosition" Action
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2IncreasePositionAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2IncreasePositionAction"/> class.
    /// </summary>
    /// <param name="amount">The amount.</param>
    public BondV2IncreasePositionAction(int amount) : 
        base("IncreasePosition", new BondV2IntFieldValueDto(amount))
    {

    }
}

/// <summary>
/// "SetPosition" Action
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2SetPositionAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2SetPositionAction"/> class.
    /// </summary>
    /// <param name="position">The position.</param>
    public BondV2SetPositionAction(int position) : 
        base("SetPosition", new BondV2IntFieldValueDto(position))
    {

    }
}
