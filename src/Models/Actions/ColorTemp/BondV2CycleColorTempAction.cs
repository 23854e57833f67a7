/*
 * Builds a CycleColorTemp action whose content is the given kelvin value truncated to a multiple
 * of 100 before wrapping.
 */
using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.ColorTemp;

public record BondV2CycleColorTempAction : BondV2ActionBase
{
    public BondV2CycleColorTempAction(int degreesK) : base(
        Action: "CycleColorTemp",
        Content: new BondV2IntFieldValueDto(GetSafeKelvinValue(degreesK)))
    { }

    /// <summary>
    /// C# % keeps the dividend's sign, so this truncates toward zero: 2750 becomes 2700 and -150
    /// becomes -100.
    /// </summary>
    private static int GetSafeKelvinValue(int kelvin) => kelvin - kelvin % 100;
}
