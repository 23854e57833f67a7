/*
 * Models a ceiling fan that delegates its light state to an owned BondV2LightFeature and keeps
 * speed and direction itself. The light commands, the LightIsOn property and LightIsOnChangedEvent
 * all forward to that feature object. The constructor creates the feature with the same logger,
 * service and id. The other commands each build one action and send it through
 * ApiService.PerformDeviceActionAsync. Pushed status flows in through ProcessBpupStatusUpdate,
 * which writes the light, speed and direction state in that order.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Direction;
using BondV2Control.Models.Actions.Light;
using BondV2Control.Models.Actions.Misc;
using BondV2Control.Models.Actions.Speed;
using BondV2Control.Models.BPUP;
using BondV2Control.Models.Features;
using BondV2Control.Services;

using Microsoft.Extensions.Logging;

using System.Text.Json;

namespace BondV2Control.Models.Devices;

public class BondV2CeilingFan : BondV2Device,
    IBondV2LightFeature,
    IBondV2DirectionFeature,
    IBondV2SpeedFeature,
    IBondStartDimmerAction,
    IBondV2StopAction
{
    /// <summary>
    /// Assigned once in the constructor, and every light member dereferences it without a null
    /// check.
    /// </summary>
    private BondV2LightFeature _lightFeature;

    public bool LightIsOn => _lightFeature.LightIsOn;

    /// <summary>
    /// The custom accessors attach the handler to the feature's own event, so the sender that
    /// handlers receive is whatever the feature passes, not this fan object.
    /// </summary>
    public event EventHandler<bool>? LightIsOnChangedEvent
    {
        add => _lightFeature.LightIsOnChangedEvent += value;
        remove => _lightFeature.LightIsOnChangedEvent -= value;
    }

    private int _speed;

    public int Speed
    {
        get => _speed;
        // The setter is private, so only ProcessBpupStatusUpdate changes Speed, and only a
        // different value raises SpeedChangedEvent.
        private set
        {
            if (_speed == value)
                return;
            _speed = value;
            SpeedChangedEvent?.Invoke(this, value);
        }
    }

    public event EventHandler<int>? SpeedChangedEvent;

    /// <summary>
    /// Holds the raw integer from the status push; no enumeration or range check is applied to it.
    /// </summary>
    private int _direction;
    public int Direction
    {
        get => _direction;
        private set
        {
            if (_direction == value)
                return;
            _direction = value;
            DirectionChangedEvent?.Invoke(this, value);
        }
    }

    public event EventHandler<int>? DirectionChangedEvent;

    internal BondV2CeilingFan(ILogger logger, BondV2ApiService apiService, string id) : base(logger, apiService, id)
    {
        _lightFeature = new BondV2LightFeature(logger, apiService, id);
    }

    public Task<BondV2ActionResult> TurnLightOnAsync() => _lightFeature.TurnLightOnAsync();

    public Task<BondV2ActionResult> TurnLightOffAsync() => _lightFeature.TurnLightOffAsync();

    public Task<BondV2ActionResult> ToggleLightAsync() => _lightFeature.ToggleLightAsync();

    public async Task<BondV2ActionResult> DecreaseSpeedAsync(int speed) 
    {
        var action = new BondV2DecreaseSpeedAction(speed);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> IncreaseSpeedAsync(int speed) 
    {
        var action = new BondV2IncreaseSpeedAction(speed);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> SetSpeedAsync(int speed) 
    {
        var action = new BondV2SetSpeedAction(speed);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    /// The direction value is forwarded without validation.
    /// </summary>
    public async Task<BondV2ActionResult> SetDirectionAsync(int direction) 
    {
        var action = new BondV2SetDirectionAction(direction);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> ToggleDirectionAsync() 
    {
        var action = new BondV2ToggleDirectionAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> StartDimmerAsync() 
    {
        var action = new BondV2StartDimmerAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> StopAsync() 
    {
        var action = new BondV2StopAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    /// Deserializes the whole pushed element into the ceiling-fan DTO, logs it and skips a null
    /// result. Any exception, including one thrown by a change-event handler, is caught and logged
    /// rather than thrown.
    /// </summary>
    internal override void ProcessBpupStatusUpdate(JsonElement dto)
    {
        try
        {
            var response = JsonSerializer.Deserialize<BpupCeilingFanStatusDto>(dto);
            LogStatusTrace(response);
            if (response == null)
                return;
            // Writes the feature's LightIsOn directly. A Light of 1 means on and any other value
            // means off.
            _lightFeature.LightIsOn = response.Light == 1;
            // Events fire in order: light first, then speed, then direction, and each fires only
            // if its value changed. A handler that throws stops the later properties from updating
            // for this push.
            Speed = response.Speed;
            Direction = response.Direction;
        }
        catch (Exception e)
        {
            LogStatusException(e);
        }
    }
}
