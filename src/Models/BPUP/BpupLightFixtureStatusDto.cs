/*
 * Base of the light status classes here, mapping the "power" and "light" keys to ints.
 */
using System.Text.Json.Serialization;

namespace BondV2Control.Models.BPUP;

public class BpupLightFixtureStatusDto
{
    [JsonPropertyName("power")]
    public int Power { get; set; }

    [JsonPropertyName("light")]
    public int Light { get; set; }
}
