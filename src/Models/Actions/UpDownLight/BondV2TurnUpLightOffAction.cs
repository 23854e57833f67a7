namespace BondV2Control.Models.Actions.UpDownLight;

/// <summary>
/// Ensures that the upward facing portion of the light is off.
/// </summary>
public record BondV2TurnUpLightOffAction() :  BondV2ActionBase(Action: "TurnUpLightOff", Content: "{}");
