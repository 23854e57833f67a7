/*
 * Holds one integer argument whose implicit string conversion builds a one-key JSON object, using
 * Field as the key.
 */
using System.Text.Json.Serialization;

namespace BondV2Control.Models.Json;

public record BondV2IntFieldValueDto
{
    [JsonPropertyName("field")] public string Field { get; init; }

    [JsonPropertyName("value")] public int Value { get; init; }

    /**
     * Formats such argument into working JSON
     */
    public static implicit operator string(BondV2IntFieldValueDto dto) => $"{{\"{dto.Field}\":{dto.Value}}}";

    public BondV2IntFieldValueDto(int value)
    {
        // The key defaults to "argument", so a value of 5 converts to {"argument":5}.
        Field = "argument";
        Value = value;
    }
}
