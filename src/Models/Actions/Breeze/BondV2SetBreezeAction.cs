using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.Breeze;

public record BondV2SetBreezeAction : BondV2ActionBase
{
    /// <summary>
    /// The values go under the field name breeze in the order mode, mean, var.
    /// </summary>
    public BondV2SetBreezeAction(int mode, int mean, int var) : base(
        "SetBreeze",
        new BondV2IntArrayFieldValueDto("breeze", new[] {mode, mean, var}))
    {
    }
}
