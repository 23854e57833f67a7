namespace BondV2Control.Models.Actions.UpDownLight;

/// <summary>
/// Activates Bond's toggle down light behavior.
/// </summary>
public record BondV2ToggleDownLightAction() :  BondV2ActionBase(Action: "ToggleDownLight", Content: "{}");
