/*
 * Extends the dimmable light status with optional nested rgb and hsv objects, each read through
 * its own nested class keyed by single letters.
 */
using System.Text.Json.Serialization;

namespace BondV2Control.Models.BPUP;

public class BpupColoredLightFixtureStatusDto : BpupDimmableLightFixtureStatusDto
{
    /// <summary>
    /// Stays null when the JSON has no "rgb" key, so check it before reading channels.
    /// </summary>
    [JsonPropertyName("rgb")]
    public RgbDto? Rgb { get; set; }

    [JsonPropertyName("hsv")]
    public HsvDto? Hsv { get; set; }

    public class RgbDto
    {
        [JsonPropertyName("r")]
        public int Red { get; set; }

        [JsonPropertyName("g")]
        public int Green { get; set; }

        [JsonPropertyName("b")]
        public int Blue { get; set; }
    }

    public class HsvDto
    {
        [JsonPropertyName("h")]
        public int Hue { get; set; }

        [JsonPropertyName("s")]
        public int Saturation { get; set; }

        [JsonPropertyName("v")]
        public int Value { get; set; }
    }
}
