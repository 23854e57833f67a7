/*
 * Action named BreezeOff whose argument is the empty JSON object "{}".
 */
namespace BondV2Control.Models.Actions.Breeze;

public record BondV2SetBreezeOffAction : BondV2ActionBase
{
    public BondV2SetBreezeOffAction() : base("BreezeOff", "{}")
    {
    }
}
