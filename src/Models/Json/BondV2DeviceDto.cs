using System.Text.Json.Serialization;

namespace BondV2Control.Models.Json;

/**
 * Bulb device as represented in Bond API
 */
public record BondV2DeviceDto
{
    /**
     * Bulb (or device) name
     */
    [JsonPropertyName("name")] public string Name { get; init; }

    /**
     * Device type
     */
    [JsonPropertyName("type")] public string Type { get; init; }

    /**
     * Action scripts of the device
     */
    [JsonPropertyName("actions")] public string[] Actions { get; init; }

    /**
     * Physical location of the device, in case it's present
     */
    [JsonPropertyName("location")] public string Location { get; init; }

    /**
     * JSON commands for given device as represented by API.
     * The value is object with keys being command type and values being hashes.
     */
    [JsonPropertyName("commands")] public BondV2HashDto Commands { get; init; }

    /**
     * DeviceID or "hash" as BondV2 calls it
     */
    [JsonPropertyName("_")] public string _ { get; init; }
}
