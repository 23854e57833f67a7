/*
 * Exposes a device's brightness. The four async commands each wrap their argument in a matching
 * action object and send it through the shared API service under this feature's device id. They
 * return the service's result without touching local state. Local state changes only when status
 * JSON reaches UpdateBrightness, which parses the value and, through the private setter, raises
 * BrightnessChangedEvent.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Brightness;
using BondV2Control.Services;
using Microsoft.Extensions.Logging;

namespace BondV2Control.Models.Features;

public class BondV2BrightnessFeature : BondV2FeatureBase, IBondV2BrightnessFeature
{
    internal const string BrightnessPropertyKey = "brightness";
    private int _brightness;

    public int Brightness
    {
        get => _brightness;
        private set
        {
            // Equal values return early, so repeated status updates with the same brightness raise
            // no event.
            if (_brightness == value) return;
            _brightness = value;
            BrightnessChangedEvent?.Invoke(this, value);
        }
    }
    
    public event EventHandler<int>? BrightnessChangedEvent;
    
    public BondV2BrightnessFeature(ILogger logger, BondV2ApiService apiService, string id) : base(logger, apiService, id)
    {
    }

    public async Task<BondV2ActionResult> SetBrightnessAsync(int brightness)
    {
        var action = new BondV2SetBrightnessAction(brightness);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> IncreaseBrightnessAsync(int increment)
    {
        var action = new BondV2IncreaseBrightnessAction(increment);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> DecreaseBrightnessAsync(int decrement)
    {
        var action = new BondV2DecreaseBrightnessAction(decrement);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> CycleBrightnessAsync(int increment)
    {
        var action = new BondV2CycleBrightnessAction(increment);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    internal bool UpdateBrightness(System.Text.Json.JsonElement? json)
    {
        try
        {
            // A missing element returns false. A non-integer element makes GetInt32 throw, which
            // is logged and also returns false, leaving Brightness unchanged.
            if (!json.HasValue) return false;
            Brightness = json.Value.GetInt32();
            return true;
        }
        catch (Exception e)
        {
            LogError(e, "Failed to update brightness status");
            return false;
        }
    }
}
