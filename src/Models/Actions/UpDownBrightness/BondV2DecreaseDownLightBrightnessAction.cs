using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.UpDownBrightness;

/// <summary>
/// Decreases the downward facing light's brightness by the given amount (clamped to 0...100).
/// </summary>
public record BondV2DecreaseDownLightBrightnessAction : BondV2ActionBase
{
    /// <summary>
    /// The amount is serialized unclamped; any 0 to 100 limit is applied by the device.
    /// </summary>
    public BondV2DecreaseDownLightBrightnessAction(int amount) : base(Action: "DecreaseDownLightBrightness", new BondV2IntFieldValueDto(amount))
    {
    }
}
