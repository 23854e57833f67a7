using System.Text.Json.Serialization;

namespace BondV2Control.Models.BPUP;

/// <summary>
/// A missing "open" or "position" key reads as 0.
/// </summary>
public class BpupMotorizedShadeStatusDto
{
    [JsonPropertyName("open")]
    public int Open { get; set; }

    [JsonPropertyName("position")]
    public int Position { get; set; }
}
