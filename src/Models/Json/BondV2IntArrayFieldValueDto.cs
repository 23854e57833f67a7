using System.Text.Json.Serialization;

namespace BondV2Control.Models.Json;

/// <summary>
/// Integer list argument whose string form uses Field as the JSON key, e.g. ("x", [1,2]) gives
/// {"x":[1,2]}.
/// </summary>
public record BondV2IntArrayFieldValueDto(
    [property: JsonPropertyName("field")] string Field,
    [property: JsonPropertyName("value")] int[] Value)
{
    /**
     * Formats such argument into working JSON
     */
    public static implicit operator string(BondV2IntArrayFieldValueDto dto) =>
        $"{{\"{dto.Field}\":[{string.Join(',', dto.Value)}]}}";
}
