/*
 * Action named BreezeOn whose argument is the empty JSON object "{}".
 */
namespace BondV2Control.Models.Actions.Breeze;

public record BondV2SetBreezeOnAction : BondV2ActionBase
{
    public BondV2SetBreezeOnAction() : base("BreezeOn", "{}")
    {
    }
}
