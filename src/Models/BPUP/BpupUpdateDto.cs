using System.Text.Json;
using System.Text.Json.Serialization;

namespace BondV2Control.Models.BPUP;

/// <summary>
///     A BPUP update contains fields that are part of a response to an HTTP request made by Bond to a device.
///     baseUrl + topic: maps the values of this building block to the corresponding HTTP request.
///     The BPUP HTTP request content is passed in the body of the message. An exception applies to HTTP GET requests,
///     where no content is passed and all the request information is stored in the topic.
/// </summary>
public class BpupUpdateDto
{
    /// <summary>
    ///     Identifier of the Bond that sends the update.
    /// </summary>
    [JsonPropertyName("B")]
    public string? BondId { get; set; }

    /// <summary>
    ///     Presence of this element indicates whether the device is discoverable. Supported values are: 0 (closed) and 1
    ///     (open).
    /// </summary>
    [JsonPropertyName("d")]
    public int? Discoverability { get; set; }

    /// <summary>
    /// Kept as a string; it is not parsed here.
    /// </summary>
    [JsonPropertyName("v")]
    public string? FirmwareVersion { get; set; }

    [JsonPropertyName("t")]
    public string? Topic { get; set; }

    /// <summary>
    /// The id of a request, so responses can be matched to it.
    /// </summary>
    [JsonPropertyName("i")]
    public string? RequestId { get; set; }

    /// <summary>
    /// Null when the update carries no status code.
    /// </summary>
    [JsonPropertyName("s")]
    public int? StatusCode { get; set; }

    /// <summary>
    /// 0 GET, 1 POST, 2 PUT, 3 DELETE, 4 PATCH; see BpupHttpMethods.
    /// </summary>
    [JsonPropertyName("m")]
    public BpupHttpMethods? HttpMethod { get; set; }

    [JsonPropertyName("f")]
    public int? Flags { get; set; }

    /// <summary>
    /// Kept as raw JSON, since its shape depends on the topic; null for GET updates without
    /// content.
    /// </summary>
    [JsonPropertyName("b")]
    public JsonElement? Body { get; set; }

    /// <summary>
    /// Both error fields are null on success.
    /// </summary>
    [JsonPropertyName("err_id")]
    public int? ErrorId { get; set; }

    [JsonPropertyName("err_msg")]
    public string? ErrorMessage { get; set; }
}
