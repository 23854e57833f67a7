/*
 * Builds a SetColorTemp action whose target kelvin value is truncated to a multiple of 100 before
 * wrapping.
 */
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.ColorTemp;

public record BondV2SetColorTempAction : BondV2ActionBase
{
    public BondV2SetColorTempAction(int degreesK) : base(
        Action: "SetColorTemp",
        Content: new BondV2IntFieldValueDto(GetSafeKelvinValue(degreesK)))
    { }

    /// <summary>
    /// Truncation toward zero, not rounding to nearest: 4567 - 4567 % 100 = 4500.
    /// </summary>
    private static int GetSafeKelvinValue(int kelvin) => kelvin - kelvin % 100;
}
