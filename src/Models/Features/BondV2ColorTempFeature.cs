/*
 * Sends color-temperature commands and tracks the last reported value. Each public async method
 * wraps its kelvin argument, or nothing for the preset cycle, in one action. It sends that action
 * through the API service for this device id and returns the result. The stored ColorTemperature
 * changes only through UpdateColorTemperature or the internal setter, and
 * ColorTemperatureChangedEvent fires only when the value actually differs.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.ColorTemp;
using BondV2Control.Services;
using Microsoft.Extensions.Logging;

namespace BondV2Control.Models.Features;

public class BondV2ColorTempFeature : BondV2FeatureBase, IBondV2ColorTempFeature
{
    internal const string ColorTempPropertyKey = "color_temp";
    private int _colorTemperature;
    public int ColorTemperature
    {
        get => _colorTemperature;
        // The setter is internal rather than private, so other code in the assembly can set the
        // value directly and still trigger the change event.
        internal set
        {
            if (_colorTemperature == value) return;
            _colorTemperature = value;
            ColorTemperatureChangedEvent?.Invoke(this, value);
        }
    }
    
    public event EventHandler<int>? ColorTemperatureChangedEvent;


    public BondV2ColorTempFeature(ILogger logger, BondV2ApiService apiService, string id) : base(logger, apiService, id)
    {
    }

    public async Task<BondV2ActionResult> SetColorTemperatureAsync(int kelvin)
    {
        BondV2SetColorTempAction action = new(kelvin);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> IncreaseColorTemperatureAsync(int kelvin)
    {
        BondV2IncreaseColorTempAction action = new(kelvin);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> DecreaseColorTemperatureAsync(int kelvin)
    {
        BondV2DecreaseColorTempAction action = new(kelvin);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> CycleColorTemperatureAsync(int kelvin)
    {
        BondV2CycleColorTempAction action = new(kelvin);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> CycleColorTemperaturePresetAsync()
    {
        BondV2CycleColorTempPresetAction action = new();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    internal bool UpdateColorTemperature(System.Text.Json.JsonElement? json)
    {
        try
        {
            // Returns false for an absent element. A non-integer element throws inside GetInt32,
            // is logged with this device's id and returns false, keeping the old value.
            if (!json.HasValue) return false;
            ColorTemperature = json.Value.GetInt32();
            return true;
        }
        catch (Exception e)
        {
            LogError(e, "Failed to update color temperature status");
            return false;
        }
    }
}
