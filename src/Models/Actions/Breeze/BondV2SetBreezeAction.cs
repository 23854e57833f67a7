using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.Breeze;

public record BondV2SetBreezeAction : BondV2ActionBase
{
    /// <summary>
    /// The values go under the argument key in the order mode, mean, var.
    /// </summary>
    public BondV2SetBreezeAction(int mode, int mean, int var) : base(
        "SetBreeze",
        new BondV2IntArrayFieldValueDto("argument", new[] {mode, mean, var}))
    {
    }
}
