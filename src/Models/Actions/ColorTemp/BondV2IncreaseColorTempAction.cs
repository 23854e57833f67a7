/*
 * Builds an IncreaseColorTemp action; the kelvin step is truncated to a multiple of 100 before it
 * is wrapped as content.
 */
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.ColorTemp;

public record BondV2IncreaseColorTempAction : BondV2ActionBase
{
    public BondV2IncreaseColorTempAction(int degreesK) : base(
        Action: "IncreaseColorTemp",
        Content: new BondV2IntFieldValueDto(GetSafeKelvinValue(degreesK)))
    { }

    /// <summary>
    /// The remainder is discarded rather than rounded, so 199 yields 100 and 99 yields 0.
    /// </summary>
    private static int GetSafeKelvinValue(int kelvin) => kelvin - kelvin % 100;

}
