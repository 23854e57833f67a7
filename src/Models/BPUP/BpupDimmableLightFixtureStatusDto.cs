/*
 * Adds the "brightness" key on top of the inherited power and light fields.
 */
using System.Text.Json.Serialization;

namespace BondV2Control.Models.BPUP;

public class BpupDimmableLightFixtureStatusDto : BpupLightFixtureStatusDto
{
    [JsonPropertyName("brightness")]
    public int Brightness { get; set; }
}
