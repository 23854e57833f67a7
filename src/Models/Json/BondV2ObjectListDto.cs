using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace BondV2Control.Models.Json;

/// <summary>
/// Object list reply whose entries other than "_" are collected by key into Children.
/// </summary>
public class BondV2ObjectListDto
{
    /**
     * DeviceID or "hash" as BondV2 calls it
     */
    [JsonPropertyName("_")]
    public required string _ { get; set; }

    /**
     * Extension data dictionary
     */
    [JsonExtensionData]
    public Dictionary<string, JsonElement> Children { get; set; }
}
