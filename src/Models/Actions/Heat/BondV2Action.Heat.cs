namespace BondV2Control.Models.Actions.Heat;
using BondV2Control.Models.Json;

/// <summary>
/// "DecreaseHeat" Action
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2DecreaseHeatAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2DecreaseHeatAction"/> class.
    /// </summary>
    /// <param name="amount">The amount.</param>
    public BondV2DecreaseHeatAction(int amount) : 
        base("DecreaseHeat", new BondV2IntFieldValueDto(amount))
    {

    }
}

/// <summary>
/// "HeatPresetNext" Action
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2HeatPresetNextAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2HeatPresetNextAction"/> class.
    /// </summary>
    public BondV2HeatPresetNextAction() : 
        base("HeatPresetNext","{}")
    {

    }
}

/// <summary>
/// "HeatPresetPrev" Action
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2HeatPresetPrevAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2HeatPresetPrevAction"/> class.
    /// </summary>
    public BondV2HeatPresetPrevAction() : 
        base("HeatPresetPrev", "{}")
    {

    }
}
