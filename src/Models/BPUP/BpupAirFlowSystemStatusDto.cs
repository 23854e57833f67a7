/*
 * Maps the status JSON keys "power" and "speed" to ints; missing keys stay 0.
 */
using System.Text.Json.Serialization;

namespace BondV2Control.Models.BPUP;

public class BpupAirFlowSystemStatusDto
{
    [JsonPropertyName("power")]
    public int Power { get; set; }

    [JsonPropertyName("speed")]
    public int Speed { get; set; }
}
