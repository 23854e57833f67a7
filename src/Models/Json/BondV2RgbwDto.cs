using System.Text.Json.Serialization;

namespace BondV2Control.Models.Json;

/**
 * Object passed within command to set bulb state as RGBW colors.
 * Negative fields are left out of the JSON sent to the device
 */
public record BondV2RgbwDto(
    [property: JsonPropertyName("r")] int R,
    [property: JsonPropertyName("g")] int G,
    [property: JsonPropertyName("b")] int B,
    [property: JsonPropertyName("w")] int W)
{
    /// <summary>
    /// Same omission rule as RGB with a fourth channel; e.g. (-1, -1, -1, 128) gives {"w":128}, and
    /// all negative gives {}.
    /// </summary>
    public static implicit operator string(BondV2RgbwDto dto)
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
            first = false;
        }

        if (dto.W >= 0)
        {
            // first stays true only if R, G and B were all negative, so W then needs no comma.
            if (!first)
            {
                str += ",";
            }

            str += $"\"w\":{dto.W}";
        }

        return "{" + str + "}";
    }
}
