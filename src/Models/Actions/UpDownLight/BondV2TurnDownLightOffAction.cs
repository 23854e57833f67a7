namespace BondV2Control.Models.Actions.UpDownLight;

/// <summary>
/// Ensures that the downward facing portion of the light are off.
/// </summary>
public record BondV2TurnDownLightOffAction() :  BondV2ActionBase(Action: "TurnDownLightOff", Content: "{}");
