using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Misc;
using BondV2Control.Models.Actions.Power;
using BondV2Control.Models.BPUP;
using BondV2Control.Services;
using Microsoft.Extensions.Logging;
using System.Text.Json;

namespace BondV2Control.Models.Devices;

/// <summary>
///     Represents a Bond-V2 device of type <see cref="BondV2DeviceType.RELAY"/> within the system.
///     Encapsulates the device's state and offers methods for interacting with various sensors and actions.
/// </summary>
public class BondV2Relay(ILogger logger, BondV2ApiService api, string id) : BondV2Device(logger, api, id), IBondV2PowerFeature, IBondV2StopAction
{
    private bool _powerIsOn;

    /// <summary>
    ///     The <see cref="bool">On</see> state of the Bond device.
    /// </summary>
    public bool PowerIsOn
    {
        get => _powerIsOn;
        set
        {
            // Same values return early, so duplicate pushes raise no event.
            if (_powerIsOn == value)
                return;

            _powerIsOn = value;
            // Handlers run synchronously on the thread that set the value.
            PowerIsOnChangedEvent?.Invoke(this, value);
        }
    }

    /// <summary>
    ///     Indicates a change in the <see cref="PowerIsOn">power</see> state of the Bond-V2 device.
    /// </summary>
    public event EventHandler<bool>? PowerIsOnChangedEvent;

    /// <summary>
    ///     Turns the Bond device <see cref="PowerIsOn">On</see>.
    /// </summary>
    public async Task<BondV2ActionResult> TurnOnAsync()
    {
        var action = new BondV2TurnOnAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    ///     Turns the Bond device <see cref="PowerIsOn">Off</see>.
    /// </summary>
    public async Task<BondV2ActionResult> TurnOffAsync()
    {
        var action = new BondV2TurnOffAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    ///     Toggle between <see cref="TurnOnAsync">On</see>/<see cref="TurnOffAsync">Off</see> states
    /// </summary>
    public async Task<BondV2ActionResult> TogglePowerAsync()
    {
        var action = new BondV2TogglePowerAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> StopAsync()
    {
        var action = new BondV2StopAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    /// Failures are logged and swallowed, leaving PowerIsOn unchanged.
    /// </summary>
    internal override void ProcessBpupStatusUpdate(JsonElement dto)
    {
        try
        {
            var response = JsonSerializer.Deserialize<BpupRelayStatusDto>(dto);

            LogStatusTrace(response);

            // A JSON null body leaves the state unchanged and raises no event.
            if (response is null) return;

            // Only 1 means on; 0, a missing "power" key or any other number maps to false.
            PowerIsOn = response.Power == 1;
        }
        catch (Exception exception)
        {
            LogStatusException(exception);
        }
    }
}
