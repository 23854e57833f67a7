using System.Text.Json;
using BondV2Control.Models.BPUP;

namespace BondV2Control.Models;

/// <summary>
/// this class will allow reading and writing the config from a CLI way, unlike the Dto which should be used for manipulating within the program
/// </summary>
public class BondPushUdpProtocolServiceOptions
{
    /// <summary>
    /// Must be a literal IP address. It goes through IPAddress.Parse, so a host name throws in the
    /// service constructor.
    /// </summary>
    public string IpAddress { get; set; }
}
