namespace BondV2Control.Models.Actions.Open;

/// <summary>
/// "Close" Action
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2CloseAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2CloseAction"/> class.
    /// </summary>
    public BondV2CloseAction() : 
        base("Close", "{}")
    {

    }
}

/// <summary>
/// "Open" Action
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2OpenAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2OpenAction"/> class.
    /// </summary>
    public BondV2OpenAction() : 
        base("Open", "{}")
    {

    }
}

/// <summary>
/// "ToggleOpen" Action 
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2ToggleOpenAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2ToggleOpenAction"/> class.
    /// </summary>
    public BondV2ToggleOpenAction() : 
        base("ToggleOpen", "{}")
    {

    }
}
