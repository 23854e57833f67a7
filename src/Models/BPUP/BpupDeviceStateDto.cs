using System.Text.Json;
using System.Text.Json.Serialization;

namespace BondV2Control.Models.BPUP;

public class BpupDeviceStateDto
{
    /// <summary>
    ///     The <see cref="string">hash</see> of all the values in the device state excluding the underscore.
    /// </summary>
    [JsonPropertyName("_")]
    public string? Checksum { get; set; }

    /// <summary>
    /// Every key other than "_" lands here; the initializer keeps the dictionary non-null when none
    /// are present.
    /// </summary>
    [JsonExtensionData]
    public Dictionary<string, JsonElement> ExtensionData { get; set; } = [];
}
