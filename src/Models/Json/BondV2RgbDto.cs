using System.Text.Json.Serialization;

namespace BondV2Control.Models.Json;

/**
* Object passed within command to set bulb state as RGB colors.
* Negative fields are left out of the JSON sent to the device
*/
public record BondV2RgbDto(
    [property: JsonPropertyName("r")] int R,
    [property: JsonPropertyName("g")] int G,
    [property: JsonPropertyName("b")] int B)
{
    /// <summary>
    /// Negative channels are omitted; e.g. (255, -1, 0) gives {"r":255,"b":0}, since zero is kept
    /// and only below zero is dropped.
    /// </summary>
    public static implicit operator string(BondV2RgbDto dto)
    {
        var str = "";
        var first = true;

        if (dto.R >= 0)
        {
            str += $"\"r\":{dto.R}";
            first = false;
        }

        if (dto.G >= 0)
        {
            // Comma only when an earlier channel was written, keeping the output valid JSON when R
            // is skipped.
            if (!first)
            {
                str += ",";
            }

            str += $"\"g\":{dto.G}";
            first = false;
        }

        if (dto.B >= 0)
        {
            if (!first)
            {
                str += ",";
            }

            str += $"\"b\":{dto.B}";
        }

        return "{" + str + "}";
    }
}
