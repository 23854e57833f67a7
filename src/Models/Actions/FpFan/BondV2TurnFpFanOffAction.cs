/*
 * Builds a TurnFpFanOff action that takes no argument, so its content is the literal string "{}".
 */
namespace BondV2Control.Models.Actions.FpFan;

public record BondV2TurnFpFanOffAction : BondV2ActionBase
{
    public BondV2TurnFpFanOffAction() : base(
        Action: "TurnFpFanOff",
        Content: "{}")
    {
    }
}
