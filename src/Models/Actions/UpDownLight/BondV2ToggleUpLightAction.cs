namespace BondV2Control.Models.Actions.UpDownLight;

/// <summary>
/// Activates Bond's toggle upward light behavior.
/// </summary>
public record BondV2ToggleUpLightAction() :  BondV2ActionBase(Action: "ToggleUpLight", Content: "{}");
