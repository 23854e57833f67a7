/*
 * Adds the "color_temp" key to the dimmable light status fields it inherits.
 */
using System.Text.Json.Serialization;

namespace BondV2Control.Models.BPUP;

public class BpupColorTempLightFixtureStatusDto : BpupDimmableLightFixtureStatusDto
{
    [JsonPropertyName("color_temp")]
    public int ColorTemperature { get; set; }
}
