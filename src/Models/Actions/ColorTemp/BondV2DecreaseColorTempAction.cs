/*
 * Builds a DecreaseColorTemp action; the kelvin step is truncated to a multiple of 100 before it
 * is wrapped as content.
 */
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.ColorTemp;

public record BondV2DecreaseColorTempAction : BondV2ActionBase
{
    public BondV2DecreaseColorTempAction(int degreesK) : base(
        Action: "DecreaseColorTemp",
        Content: new BondV2IntFieldValueDto(GetSafeKelvinValue(degreesK)))
    { }

    /// <summary>
    /// Subtracting the remainder drops the last two digits: 2750 - 2750 % 100 = 2700, and any value
    /// from 0 to 99 becomes 0.
    /// </summary>
    private static int GetSafeKelvinValue(int kelvin) => kelvin - kelvin % 100;
}
