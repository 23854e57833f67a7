/*
 * Shape of a token response, mapping snake_case JSON keys onto properties; all are init-only, so
 * values are set once at deserialization.
 */
using System.Text.Json.Serialization;

namespace BondV2Control.Models.Json;

public record BondV2TokenDto
{
    /// <summary>
    /// Kept as the raw integer received; nothing in this record interprets it.
    /// </summary>
    [JsonPropertyName("locked")]
    public int Locked { get; init; }
    
    [JsonPropertyName("pin_attempts_left")]
    public int PinAttemptsLeft { get; init; }
    
    [JsonPropertyName("token")]
    public string Token { get; init; }
    
    [JsonPropertyName("nonce")]
    public string Nonce { get; init; }
    
    [JsonPropertyName("account_code")]
    public string AccountCode { get; init; }
    
    [JsonPropertyName("v1_nonce")]
    public string V1Nonce { get; init; }
    
    [JsonPropertyName("v1_account_code")]
    public string V1AccountCode { get; init; }
    
    [JsonPropertyName("v1_email")]
    public string V1Email { get; init; }
    
    [JsonPropertyName("_")]
    public string _ { get; init; }
}
