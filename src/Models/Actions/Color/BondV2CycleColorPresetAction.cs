/*
 * Builds a CycleColorPreset action that takes no argument, so its content is the literal string
 * "{}".
 */
namespace BondV2Control.Models.Actions.Color;

public record BondV2CycleColorPresetAction : BondV2ActionBase
{
    public BondV2CycleColorPresetAction() : base(
        Action: "CycleColorPreset",
        Content: "{}")
    {
    }
}
