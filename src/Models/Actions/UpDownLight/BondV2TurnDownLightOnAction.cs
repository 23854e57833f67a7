namespace BondV2Control.Models.Actions.UpDownLight;

/// <summary>
/// Ensures that the downward facing portion of the light is turned on.
/// The brightness is the same as the last time this device's downward facing light was turned on.
/// </summary>
public record BondV2TurnDownLightOnAction() :  BondV2ActionBase(Action: "TurnDownLightOn", Content: "{}");
