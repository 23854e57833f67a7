namespace BondV2Control.Models.Actions.Misc;

/// <summary>
/// "StartDecreasingBrightness" Action
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2StartDecreasingBrightnessAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2StartDecreasingBrightnessAction"/> class.
    /// </summary>
    public BondV2StartDecreasingBrightnessAction() : 
        base("StartDecreasingBrightness", "{}")
    {

    }
}

/// <summary>
/// "StartDimmer" Action
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2StartDimmerAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2StartDimmerAction"/> class.
    /// </summary>
    public BondV2StartDimmerAction() : 
        base("StartDimmer", "{}")
    {

    }
}

/// <summary>
/// "StartDownLightDimmer" Action
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2StartDownLightDimmerAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2StartDownLightDimmerAction"/> class.
    /// </summary>
    public BondV2StartDownLightDimmerAction() : 
        base("StartDownLightDimmer", "{}")
    {

    }
}

/// <summary>
/// "StartIncreasingBrightness" Action
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2StartIncreasingBrightnessAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2StartIncreasingBrightnessAction"/> class.
    /// </summary>
    public BondV2StartIncreasingBrightnessAction() : 
        base("StartIncreasingBrightness", "{}")
    {

    }
}

/// <summary>
/// "StartUpLightDimmer" Action
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2StartUpLightDimmerAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2StartUpLightDimmerAction"/> class.
    /// </summary>
    public BondV2StartUpLightDimmerAction() : 
        base("StartUpLightDimmer", "{}")
    {

    }
}

/// <summary>
/// "Stop" Action
/// </summary>
/// <seealso cref="BondV2ActionBase" />
public record BondV2StopAction : BondV2ActionBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BondV2StopAction"/> class.
    /// </summary>
    public BondV2StopAction() : 
        base("Stop", "{}")
    {

    }
}
