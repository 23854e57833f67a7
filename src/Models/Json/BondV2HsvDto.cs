using System.Text;
using System.Text.Json.Serialization;

namespace BondV2Control.Models.Json;

/**
 * Object passed within command to set bulb state as HSV colors.
 * Negative fields are left out of the JSON sent to the device
 */
public record BondV2HsvDto(
    [property: JsonPropertyName("h")] int H,
    [property: JsonPropertyName("s")] int S,
    [property: JsonPropertyName("v")] int V)
{
    /// <summary>
    /// Builds the JSON by hand so negative components are dropped; e.g. (-1, 50, 100) gives
    /// {"s":50,"v":100}, and all negative gives {}.
    /// </summary>
    public static implicit operator string(BondV2HsvDto dto)
    {
        var str = new StringBuilder();
        var first = true;

        if (dto.H >= 0)
        {
            str.Append($"\"h\":{dto.H}");
            first = false;
        }
        
        if (dto.S >= 0)
        {
            // A comma goes only after an earlier emitted field, so skipping H never leaves a
            // leading comma.
            if (!first)
            {
                str.Append(',');
            }
            str.Append($"\"s\":{dto.S}");
            first = false;
        }
        
        if (dto.V >= 0)
        {
            if (!first)
            {
                str.Append(',');
            }
            str.Append($"\"v\":{dto.V}");
        }

        return $"{{{str}}}";
    }
}
