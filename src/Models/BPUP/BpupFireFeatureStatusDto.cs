using System.Text.Json.Serialization;

namespace BondV2Control.Models.BPUP;

/// <summary>
/// A missing "power" or "flame" key reads as 0.
/// </summary>
public class BpupFireFeatureStatusDto
{
    [JsonPropertyName("power")]
    public int Power { get; set; }

    /// <summary>
    ///     This property has a state of '1' when the flame is present and '0' when the flame has been extinguished
    /// </summary>
    [JsonPropertyName("flame")]
    public int Flame { get; set; }
}
