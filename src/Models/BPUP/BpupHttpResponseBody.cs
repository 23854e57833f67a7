using System.Text.Json;
using System.Text.Json.Serialization;

namespace BondV2Control.Models.BPUP;

public class BpupHttpResponseBody
{
    /// <summary>
    ///     The <see cref="string">hash</see> of all the device's state properties excluding the underscore.
    /// </summary>
    [JsonPropertyName("_")]
    public string? Hash { get; set; }

    /// <summary>
    /// Stays null when the body has no keys besides "_".
    /// </summary>
    [JsonExtensionData]
    public Dictionary<string, JsonElement>? Properties { get; set; }
}
