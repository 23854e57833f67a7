using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Hold;
using BondV2Control.Models.Actions.Misc;
using BondV2Control.Models.Actions.Open;
using BondV2Control.Models.Actions.Pair;
using BondV2Control.Models.Actions.Position;
using BondV2Control.Models.Actions.Preset;
using BondV2Control.Models.BPUP;
using BondV2Control.Services;
using Microsoft.Extensions.Logging;
using System.Text.Json;

namespace BondV2Control.Models.Devices;

/// <summary>
///     Represents a Bond-V2 device of type <see cref="BondV2DeviceType.MOTORIZED_SHADE" /> within the system.
///     Encapsulates the device's state and offers methods for interacting with various sensors and actions.
/// </summary>
public class BondV2MotorizedShade :
    BondV2Device,
    IBondV2HoldFeature,
    IBondV2OpenFeature,
    IBondV2PairFeature,
    IBondV2PositionFeature,
    IBondV2PresetFeature,
    IBondV2StopAction
{
    private bool _isOpen;
    private int _position;

    /// <summary>
    ///     The <see cref="bool">open</see> state of the Bond-V2 device.
    /// </summary>
    public bool IsOpen
    {
        get => _isOpen;

        set
        {
            // Equal values return early, so repeated pushes with the same state raise no event.
            if (_isOpen == value)
                return;

            _isOpen = value;
            // Raised synchronously after the field is updated; handlers read the new value, and an
            // exception thrown by a handler propagates to the setter's caller.
            IsOpenChangedEvent?.Invoke(this, value);
        }
    }

    /// <summary>
    ///     Indicates a change in the <see cref="IsOpen">open</see> property of the Bond-V2 device.
    /// </summary>
    public event EventHandler<bool>? IsOpenChangedEvent;

    /// <summary>
    ///     Percentage of openness.
    /// </summary>
    public int Position
    {
        get => _position;

        set
        {
            // Equal values return early, so only real changes raise PositionChangedEvent.
            if (_position == value)
                return;

            _position = value;
            // No range check here; any int from a push or caller is stored and raised as is.
            PositionChangedEvent?.Invoke(this, value);
        }
    }

    /// <summary>
    ///     Indicates a change in the <see cref="Position">position</see> property of the Bond-V2 device.
    /// </summary>
    public event EventHandler<int>? PositionChangedEvent;

    internal BondV2MotorizedShade(ILogger logger, BondV2ApiService apiService, string id) : base(logger, apiService, id)
    {
    }

    /// <summary>
    ///     Opens the shade.
    /// </summary>
    public async Task<BondV2ActionResult> OpenAsync()
    {
        var action = new BondV2OpenAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    ///     Closes the shade.
    /// </summary>
    public async Task<BondV2ActionResult> CloseAsync()
    {
        var action = new BondV2CloseAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    ///     Toggle between <see cref="OpenAsync">open</see>/<see cref="CloseAsync">close</see> states
    /// </summary>
    public async Task<BondV2ActionResult> ToggleOpenAsync()
    {
        var action = new BondV2ToggleOpenAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    ///     Hold the position of a shade device.
    /// </summary>
    public async Task<BondV2ActionResult> HoldAsync()
    {
        var action = new BondV2HoldAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    ///     Increase the position of a shade by an amount.
    /// </summary>
    public async Task<BondV2ActionResult> IncreasePositionAsync(int amount)
    {
        // The amount is passed through unvalidated; any clamping is up to the device.
        var action = new BondV2IncreasePositionAction(amount);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    ///     Decrement the position of a shade by an amount.
    /// </summary>
    public async Task<BondV2ActionResult> DecreasePositionAsync(int amount)
    {
        var action = new BondV2DecreasePositionAction(amount);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    ///     Set the position of a shade to the look up value.
    /// </summary>
    public async Task<BondV2ActionResult> SetPositionAsync(int position)
    {
        // The position is passed through unvalidated; 0 and negative values are sent as given.
        var action = new BondV2SetPositionAction(position);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    ///     Adds a device to Bond's registry.
    /// </summary>
    public async Task<BondV2ActionResult> PairAsync()
    {
        var action = new BondV2PairAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    ///     Removes a device from Bond's registry.
    /// </summary>
    public async Task<BondV2ActionResult> UnpairAsync()
    {
        var action = new BondV2UnpairAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    ///     This action has Bond itself unregister the Bond-V2 device
    ///     and removes it from Bond's list of devices.
    /// </summary>
    public async Task<BondV2ActionResult> UnpairSelfAsync()
    {
        // Unlike UnpairAsync, this asks the Bond to unregister the device itself.
        var action = new BondV2UnpairSelfAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    ///     Stop all actions on the device.
    /// </summary>
    public async Task<BondV2ActionResult> StopAsync()
    {
        var action = new BondV2StopAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    ///     Execute Bond's preset action.
    /// </summary>
    public async Task<BondV2ActionResult> PresetAsync()
    {
        var action = new BondV2PresetAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    /// Called for each status push for this device. Any deserialization failure is logged and
    /// swallowed, so a malformed push never reaches the caller and leaves both properties
    /// unchanged.
    /// </summary>
    internal override void ProcessBpupStatusUpdate(JsonElement dto)
    {
        try
        {
            // Missing keys read as 0, so the shade then reads as closed at position 0.
            var response = JsonSerializer.Deserialize<BpupMotorizedShadeStatusDto>(dto);

            // Logged before the null check, so a JSON null body is still traced.
            LogStatusTrace(response);

            // A JSON literal null deserializes to null; nothing changes and no event fires.
            if (response is null) return;

            // Open is assigned before Position, so IsOpenChangedEvent handlers run first and may
            // still see the previous Position.
            IsOpen   = response.Open == 1;
            Position = response.Position;
        }
        catch (Exception exception)
        {
            LogStatusException(exception);
        }
    }
}
