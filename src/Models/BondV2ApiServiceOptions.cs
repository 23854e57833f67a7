using System.Text.Json;

namespace BondV2Control.Models;

/// <summary>
/// this class will allow reading and writing the config from a CLI way, unlike the Dto which should be used for manipulating within the program
/// </summary>
public class BondV2ApiServiceOptions
{
    public string IpAddress { get; set; }
    public string? Token { get; set; }
    /// <summary>
    /// When true, the service fetches a token in the background during construction.
    /// </summary>
    public bool AcquireToken { get; set; } = false;
}
