/*
 * HTTP method names with fixed integer values, so stored numbers keep their meaning.
 */
namespace BondV2Control.Models.BPUP;

public enum BpupHttpMethods
{
    GET = 0,
    POST = 1,
    PUT = 2,
    DELETE = 3,
    PATCH = 4
}
