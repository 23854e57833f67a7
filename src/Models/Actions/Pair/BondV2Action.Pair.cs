namespace BondV2Control.Models.Actions.Pair;

/// <summary>
/// "Pair" Action and assoicated related Actions.
/// </summary>
public record BondV2PairAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2PairAction"/> class.
    /// </summary>
    public BondV2PairAction() : 
        base("Pair", "{}")
    {

    }
}

/// <summary>
/// "Unpair" Action
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2UnpairAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2UnpairAction"/> class.
    /// </summary>
    public BondV2UnpairAction() : 
        base("Unpair", "{}")
    {

    }
}

/// <summary>
/// "UnpairSelf" Action
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2UnpairSelfAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2UnpairSelfAction"/> class.
    /// </summary>
    public BondV2UnpairSelfAction() : 
        base("UnpairSelf", "{}")
    {

    }
}
