using System.Text.Json.Serialization;

namespace BondV2Control.Models.BPUP;

/// <summary>
/// The fan keys of a fireplace with fan; a missing key reads as 0.
/// </summary>
public class BpupFireplaceFanStatusDto
{
    [JsonPropertyName("fpfan_power")]
    public int FireplaceFanPower { get; set; }

    [JsonPropertyName("fpfan_speed")]
    public int FireplaceFanSpeed { get; set; }
}
