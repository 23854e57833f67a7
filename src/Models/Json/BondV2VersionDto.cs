/*
 * Shape of a version response, read from JSON by the key names below and set once through init
 * accessors.
 */
using System.Text.Json.Serialization;

namespace BondV2Control.Models.Json;

public record BondV2VersionDto
{
    [JsonPropertyName("target")]
    public string Target { get; init; }
    
    [JsonPropertyName("fw_ver")]
    public string FirmwareVersion { get; init; }
    
    [JsonPropertyName("fw_date")]
    public string FirmwareDate { get; init; }
    
    [JsonPropertyName("make")]
    public string Make { get; init; }
    
    [JsonPropertyName("model")]
    public string Model { get; init; }
    
    [JsonPropertyName("branding_profile")]
    public string BrandingProfile { get; init; }
    
    /// <summary>
    /// Nullable, so a response with no uptime key, or with null, leaves this null rather than 0.
    /// </summary>
    [JsonPropertyName("uptime_s")]
    public long? UptimeSeconds { get; init; }

    [JsonPropertyName("_")]
    public string _ { get; init; }
}
