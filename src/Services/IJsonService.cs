/*
 * Deserializes JSON into a class type. The nullable result means callers must handle null.
 */
namespace BondV2Control.Services;

public interface IJsonService
{
    T? Deserialize<T>(string json) where T : class;
}
