namespace BondV2Control.Models.Actions.Light;

/// <summary>
/// "ToggleLight" Action
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2ToggleLightAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2ToggleLightAction"/> class.
    /// </summary>
    public BondV2ToggleLightAction() : 
        base("ToggleLight", "{}")
    {

    }
}

/// <summary>
/// "TurnLightOff" Action 
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2TurnLightOffAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2TurnLightOffAction"/> class.
    /// </summary>
    public BondV2TurnLightOffAction() : 
        base("TurnLightOff", "{}")
    {

    }
}

/// <summary>
/// "TurnLightOn" Action 
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2TurnLightOnAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2TurnLightOnAction"/> class.
    /// </summary>
    public BondV2TurnLightOnAction() : 
        base("TurnLightOn", "{}")
    {

    }
}
