/*
 * Holds a device's RGB and HSV color state and sends color commands. Each async method builds one
 * action, passes it to the API service with this device id and returns its result as is; none of
 * them changes the stored values. Status JSON reaches UpdateRgb or UpdateHsv. Each deserializes an
 * object with single-letter keys into a private DTO, overwrites all three components and raises
 * the matching event with a new three-element array.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Color;
using BondV2Control.Services;
using Microsoft.Extensions.Logging;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace BondV2Control.Models.Features;

public class BondV2ColorFeature : BondV2FeatureBase, IBondV2ColorFeature
{
    internal const string RgbPropertyKey = "rgb";
    private int _red;
    private int _green;
    private int _blue;
    
    public int Red => _red;
    public int Green => _green;
    public int Blue => _blue;

    public event EventHandler<int[]>? RgbChangedEvent;
    
    internal const string HsvPropertyKey = "hsv";
    
    private int _hue;
    private int _saturation;
    private int _value;
    
    public int Hue => _hue;
    public int Saturation => _saturation;
    public int Value => _value;
    
    public event EventHandler<int[]>? HsvChangedEvent;

    public BondV2ColorFeature(ILogger logger, BondV2ApiService apiService, string id) : base(logger, apiService, id)
    {
    }

    public async Task<BondV2ActionResult> SetRgbAsync(int red, int green, int blue)
    {
        BondV2SetRgbAction action = new(red, green, blue);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }
    
    public async Task<BondV2ActionResult> SetHsvAsync(int hue, int saturation, int value)
    {
        BondV2SetHsvAction action = new(hue, saturation, value);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> CycleColorPresetAsync()
    {
        BondV2CycleColorPresetAction action = new();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> CycleColorAsync(int degrees)
    {
        BondV2CycleColorAction action = new(degrees);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    internal bool UpdateRgb(JsonElement? json)
    {
        try
        {
            // A null element yields null without deserializing, and a JSON null literal also
            // deserializes to null; both return false. Missing keys keep the DTO's int default of
            // 0, so {"r":255} stores 255, 0, 0.
            var rgb = json == null ? null : JsonSerializer.Deserialize<RgbDto>(json.Value);
            if (rgb == null) return false;
            _red = rgb.Red;
            _green = rgb.Green;
            _blue = rgb.Blue;
            // No equality check guards this, so the event fires on every successful update, even
            // when the values match the stored ones.
            RgbChangedEvent?.Invoke(this, new[] {rgb.Red, rgb.Green, rgb.Blue});
            return true;
        }
        catch (Exception e)
        {
            LogError(e, "Failed to update rgb status");
            return false;
        }
    }

    internal bool UpdateHsv(JsonElement? json)
    {
        try
        {
            // Follows the same path as UpdateRgb. A null input or null result returns false. A
            // malformed object or non-integer component throws, is logged and returns false, and
            // the previous values are kept.
            var hsv = json == null ? null : JsonSerializer.Deserialize<HsvDto>(json.Value);
            if (hsv == null) return false;
            _hue = hsv.Hue;
            _saturation = hsv.Saturation;
            _value = hsv.Value;
            HsvChangedEvent?.Invoke(this, new[] {hsv.Hue, hsv.Saturation, hsv.Value});
            return true;
        }
        catch (Exception e)
        {
            LogError(e, "Failed to update hsv status");
            return false;
        }
    }

    /// <summary>
    /// Maps the compact "r", "g", "b" keys of the status object onto named properties.
    /// </summary>
    private class RgbDto
    {
        [JsonPropertyName("r")]
        public int Red { get; set; }
        
        [JsonPropertyName("g")]
        public int Green { get; set; }
        
        [JsonPropertyName("b")]
        public int Blue { get; set; }
    }

    private class HsvDto
    {
        [JsonPropertyName("h")]
        public int Hue { get; set; }
        
        [JsonPropertyName("s")]
        public int Saturation { get; set; }
        
        [JsonPropertyName("v")]
        public int Value { get; set; }
    }
}
