namespace BondV2Control.Models.Actions.UpDownLight;

/// <summary>
/// Ensures that the upward facing portion of the light is turned on.
/// The brightness is the same as the last time this device's upward facing light was turned on.
/// </summary>
public record BondV2TurnUpLightOnAction() :  BondV2ActionBase(Action: "TurnUpLightOn", Content: "{}");
