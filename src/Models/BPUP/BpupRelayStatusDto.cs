/*
 * Maps the status JSON "power" key to an int, 0 when absent.
 */
using System.Text.Json.Serialization;

namespace BondV2Control.Models.BPUP;

public class BpupRelayStatusDto
{
    [JsonPropertyName("power")]
    public int Power { get; set; }
}
