using BondV2Control.Models.Json;

namespace BondV2Control.Models.Actions.UpDownBrightness;

/// <summary>
/// Decreases the upward facing light's brightness by the given amount (clamped to 0...100).
/// </summary>
public record BondV2DecreaseUpLightBrightnessAction : BondV2ActionBase
{
    /// <summary>
    /// The amount is serialized unclamped; any 0 to 100 limit is applied by the device.
    /// </summary>
    public BondV2DecreaseUpLightBrightnessAction(int amount) : base(Action: "DecreaseUpLightBrightness", new BondV2IntFieldValueDto(amount))
    {
    }
}
