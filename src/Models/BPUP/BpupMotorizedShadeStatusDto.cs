namespace BondV2Control.Models.BPUP;

/// <summary>
/// Without JsonPropertyName, the names must match the JSON exactly under default options.
/// </summary>
public class BpupMotorizedShadeStatusDto
{
    public bool Open { get; set; }
    public int Position { get; set; }
}
