/*
 * Models an air-flow device whose commands and pushed state both run through the shared base. Each
 * command method builds one action object and passes it, with the device Id, to
 * ApiService.PerformDeviceActionAsync, then returns that call's result unchanged. Incoming status
 * arrives separately through ProcessBpupStatusUpdate, which maps the pushed JSON onto PowerIsOn
 * and Speed. Those setters raise their change events only when the value actually differs. The
 * command methods do not update the local properties, so these change only when a status update is
 * processed or a caller sets them.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Misc;
using BondV2Control.Models.Actions.Power;
using BondV2Control.Models.Actions.Speed;
using BondV2Control.Models.BPUP;
using BondV2Control.Services;

using Microsoft.Extensions.Logging;

using System.Text.Json;

namespace BondV2Control.Models.Devices;

public class BondV2AirFlowSystem : BondV2Device,
    IBondV2PowerFeature,
    IBondV2SpeedFeature,
    IBondV2StopAction
{
    /// <summary>
    /// Starts false, so a first update that reports power off raises no PowerIsOnChangedEvent.
    /// </summary>
    private bool _powerIsOn = false;

    public bool PowerIsOn
    {
        get => _powerIsOn;
        set
        {
            // This guard means repeated status pushes with the same value store nothing and raise
            // no event.
            if (_powerIsOn == value)
                return;
            _powerIsOn = value;
            // The event is raised synchronously after the field is stored, so handlers that read
            // PowerIsOn see the new value.
            PowerIsOnChangedEvent?.Invoke(this, value);
        }
    }

    public event EventHandler<bool>? PowerIsOnChangedEvent;

    /// <summary>
    /// Defaults to 0, so a first update that reports speed 0 raises no SpeedChangedEvent.
    /// </summary>
    private int _speed;

    public int Speed
    {
        get => _speed;
        set
        {
            if (_speed == value)
                return;
            _speed = value;
            SpeedChangedEvent?.Invoke(this, value);
        }
    }

    public event EventHandler<int>? SpeedChangedEvent;

    public BondV2AirFlowSystem(ILogger logger, BondV2ApiService api, string id) : base(logger, api, id)
    {
    }

    public async Task<BondV2ActionResult> TurnOnAsync() 
    {
        var action = new BondV2TurnOnAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> TurnOffAsync() 
    {
        var action = new BondV2TurnOffAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> TogglePowerAsync()
    {
        var action = new BondV2TogglePowerAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    /// The speed argument goes into the action unchecked; no range is enforced on this side.
    /// </summary>
    public async Task<BondV2ActionResult> IncreaseSpeedAsync(int speed) 
    {
        var action = new BondV2IncreaseSpeedAction(speed);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> DecreaseSpeedAsync(int speed) 
    {
        var action = new BondV2DecreaseSpeedAction(speed);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> SetSpeedAsync(int speed) 
    {
        var action = new BondV2SetSpeedAction(speed);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> StopAsync() 
    {
        var action = new BondV2StopAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    /// Deserializes the pushed element into the air-flow status DTO, logs it at trace level even
    /// when it is null, and then returns early on null. Any exception, whether from deserializing
    /// or from event handlers run by the setters, is caught and logged, so a bad update never
    /// reaches the caller.
    /// </summary>
    internal override void ProcessBpupStatusUpdate(JsonElement dto)
    {
        try
        {
            var response = JsonSerializer.Deserialize<BpupAirFlowSystemStatusDto>(dto);
            LogStatusTrace(response);
            if (response == null)
                return;
            // A Power of 1 becomes true and any other number becomes false. Power is set before
            // Speed, so PowerIsOnChangedEvent handlers run while Speed still holds its previous
            // value.
            PowerIsOn = response.Power == 1;
            Speed = response.Speed;
        }
        catch (Exception e)
        {
            LogStatusException(e);
        }
    }
}
