/*
 * Maps the status JSON keys power, speed, direction and light to ints; a key absent from the JSON
 * leaves its property at 0.
 */
using System.Text.Json.Serialization;

namespace BondV2Control.Models.BPUP;

public class BpupCeilingFanStatusDto
{
    [JsonPropertyName("power")]
    public int Power { get; set; }

    [JsonPropertyName("speed")]
    public int Speed { get; set; }

    [JsonPropertyName("direction")]
    public int Direction { get; set; }

    [JsonPropertyName("light")]
    public int Light { get; set; }
}
