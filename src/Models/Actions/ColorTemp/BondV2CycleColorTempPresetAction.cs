/*
 * Builds a CycleColorTempPreset action that takes no argument, so its content is the literal
 * string "{}".
 */
namespace BondV2Control.Models.Actions.ColorTemp;

public record BondV2CycleColorTempPresetAction : BondV2ActionBase
{
    public BondV2CycleColorTempPresetAction() : base(
        Action: "CycleColorTempPreset",
        Content: "{}")
    {
    }
}
