/*
 * Wraps System.Text.Json deserialization into a requested class type, matching property names
 * case-sensitively.
 */
using System.Text.Json;
using System.Text.Json.Nodes;

namespace BondV2Control.Services;

public class BondJsonService : IJsonService
{
    public T? Deserialize<T>(string json) where T : class
    {
        var options = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = false
        };

        return JsonSerializer.Deserialize<T>(json, options);
    }
}
