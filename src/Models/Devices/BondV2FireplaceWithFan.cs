/*
 * Extends the fire device with a separately controlled fan. Three commands build fan actions and
 * send them through the inherited service and Id. The fan's power and speed are held in properties
 * that raise events only when the value changes. Status handling makes two passes over the same
 * pushed element: first the inherited power and flame parsing, then a second deserialization into
 * the fan DTO.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Flame;
using BondV2Control.Models.Actions.FpFan;
using BondV2Control.Models.Actions.Misc;
using BondV2Control.Models.Actions.Power;
using BondV2Control.Models.BPUP;
using BondV2Control.Services;

using Microsoft.Extensions.Logging;

using System.Text.Json;

namespace BondV2Control.Models.Devices;

/// <summary>
/// Adds fan state and commands; pushed fpfan_power and fpfan_speed update the fan properties on top
/// of the inherited power and flame.
/// </summary>
public class BondV2FireplaceWithFan : BondV2FireFeature,
    IBondV2FireplaceFanFeature
{
    private bool _fireplaceFanPowerIsOn = false;

    public bool FireplaceFanPowerIsOn
    {
        get => _fireplaceFanPowerIsOn;
        set
        {
            if (_fireplaceFanPowerIsOn == value)
                return;
            _fireplaceFanPowerIsOn = value;
            FireplaceFanPowerIsOnChangedEvent?.Invoke(this, _fireplaceFanPowerIsOn);
        }
    }

    public event EventHandler<bool>? FireplaceFanPowerIsOnChangedEvent;

    private int _fireplaceFanSpeed;

    public int FireplaceFanSpeed
    {
        get => _fireplaceFanSpeed;
        set
        {
            if (_fireplaceFanSpeed == value)
                return;
            _fireplaceFanSpeed = value;
            FireplaceFanSpeedChangedEvent?.Invoke(this, _fireplaceFanSpeed);
        }
    }

    public event EventHandler<int>? FireplaceFanSpeedChangedEvent;

    public BondV2FireplaceWithFan(ILogger logger, BondV2ApiService apiService, string id) : base(logger, apiService, id)
    {
    }

    public async Task<BondV2ActionResult> TurnFireplaceFanOnAsync() 
    {
        var action = new BondV2TurnFpFanOnAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> TurnFireplaceFanOffAsync() 
    {
        var action = new BondV2TurnFpFanOffAction();
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    /// The fan speed is forwarded with no range check.
    /// </summary>
    public async Task<BondV2ActionResult> SetFireplaceFanSpeedAsync(int speed) 
    {
        var action = new BondV2SetFpFanAction(speed);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    internal override void ProcessBpupStatusUpdate(JsonElement dto)
    {
        // The base parsing runs first inside its own try/catch. A failure there is logged but does
        // not stop the fan fields from being read. The status trace comes from the base pass; this
        // second pass writes no trace of its own.
        base.ProcessBpupStatusUpdate(dto);
        try
        {
            var response = JsonSerializer.Deserialize<BpupFireplaceFanStatusDto>(dto);
            if (response == null)
                return;
            // A fan power of 1 means on and anything else means off. Fan events fire after the
            // base's power and flame events for the same push.
            FireplaceFanPowerIsOn = response.FireplaceFanPower == 1;
            FireplaceFanSpeed = response.FireplaceFanSpeed;
        }
        catch (Exception e)
        {
            LogStatusException(e);
        }
    }
}
