/*
 * Builds a TurnFpFanOn action that takes no argument, so its content is the literal string "{}".
 */
namespace BondV2Control.Models.Actions.FpFan;

public record BondV2TurnFpFanOnAction : BondV2ActionBase
{
    public BondV2TurnFpFanOnAction() : base(
        Action: "TurnFpFanOn",
        Content: "{}")
    {
    }
}
