using System.Text.Json.Serialization;

namespace BondV2Control.Models.Json;

/**
 * Command object as represented by Bond API
 */
public record BondV2HashDto
{
    /**
     * DeviceID or "hash" as BondV2 calls it
     */
    [JsonPropertyName("_")]
    public required string _ { get; init; }

    /// <summary>
    /// Lets a command hash be passed wherever a plain string is expected, yielding the "_" value.
    /// </summary>
    public static implicit operator string(BondV2HashDto dto) => dto._;
}
