using System.Text.Json.Serialization;

namespace BondV2Control.Models.Json;

/// <summary>
/// Argument pairing a field name with an integer list, e.g. ("x", [1,2]) gives
/// {"field":"x","value":[1,2]}.
/// </summary>
public record BondV2IntArrayFieldValueDto(
    [property: JsonPropertyName("field")] string Field,
    [property: JsonPropertyName("value")] int[] Value)
{
    /**
     * Formats such argument into working JSON
     */
    public static implicit operator string(BondV2IntArrayFieldValueDto dto) =>
        $"{{\"field\":\"{dto.Field}\",\"value\":[{string.Join(',', dto.Value)}]}}";
}
