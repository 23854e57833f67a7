/*
 * Builds a ToggleDirection action that takes no argument, so its content is the literal string
 * "{}".
 */
namespace BondV2Control.Models.Actions.Direction;

public record BondV2ToggleDirectionAction : BondV2ActionBase
{
    public BondV2ToggleDirectionAction() : base(
        Action: "ToggleDirection",
        Content: "{}")

    {
    }
}
