namespace BondV2Control.Models.Actions.Hold;

/// <summary>
/// "Hold" Action
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2HoldAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2HoldAction"/> class.
    /// </summary>
    public BondV2HoldAction() : 
        base("Hold", "{}")
    {

    }
}
