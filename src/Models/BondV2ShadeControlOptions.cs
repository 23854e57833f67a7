using BondV2Control.Services;
using Microsoft.Extensions.Logging;

namespace BondV2Control.Models;

/// <summary>
/// this class will allow reading and writing the config from a CLI way, unlike the Dto which should be used for manipulating within the program
/// </summary>
public class BondV2ShadeControlOptions
{
}
