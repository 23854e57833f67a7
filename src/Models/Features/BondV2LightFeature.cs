/*
 * Controls a light's on/off state. The three async commands send an on, off or toggle action
 * through the API service for this device id and return its result. The reported state is stored
 * only when status JSON reaches UpdateLight, which raises LightIsOnChangedEvent only on a real
 * change.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Light;
using BondV2Control.Services;
using Microsoft.Extensions.Logging;


namespace BondV2Control.Models.Features;

public class BondV2LightFeature : BondV2FeatureBase, IBondV2LightFeature
{
    private bool _lightIsOn;
    public const string LightPropertyKey = "light";
    public bool LightIsOn
    {
        get => _lightIsOn;
        internal set
        {
            if (_lightIsOn == value) return;
            _lightIsOn = value;
            LightIsOnChangedEvent?.Invoke(this, value);
        }
    }

    public event EventHandler<bool>? LightIsOnChangedEvent;
    
    public BondV2LightFeature(ILogger logger, BondV2ApiService apiService, string id) : base(logger, apiService, id)
    {
    }

    public async Task<BondV2ActionResult> TurnLightOnAsync()
    {
        BondV2TurnLightOnAction action = new();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }
    
    public async Task<BondV2ActionResult> TurnLightOffAsync()
    {
        BondV2TurnLightOffAction action = new();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> ToggleLightAsync()
    {
        BondV2ToggleLightAction action = new();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }
    
    internal bool UpdateLight(System.Text.Json.JsonElement? json)
    {
        try
        {
            if (!json.HasValue) return false;
            // The status is read as an integer, and only 1 counts as on, so 0 or any other number
            // reads as off. A boolean or string element throws in GetInt32 and is logged, and the
            // method returns false.
            LightIsOn = json.Value.GetInt32() == 1;
            return true;
        }
        catch (Exception e)
        {
            LogError(e, "Failed to update light status");
            return false;
        }
    }
}
