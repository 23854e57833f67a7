/*
 * Models a fireplace with power and flame-level control, and serves as the base class for the fan
 * and timer variants. The power commands send a fixed action through the shared service. The flame
 * commands first check their argument; when it is out of range they log an error and return a
 * failure result without calling the service. Pushed status reaches ProcessBpupStatusUpdate, which
 * maps power and flame onto properties that raise change events only on a real change. Subclasses
 * override this method to extend or replace that parsing.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Flame;
using BondV2Control.Models.Actions.Misc;
using BondV2Control.Models.Actions.Power;
using BondV2Control.Models.BPUP;
using BondV2Control.Services;

using Microsoft.Extensions.Logging;

using System.Text.Json;

namespace BondV2Control.Models.Devices;

public class BondV2FireFeature : BondV2Device,
    IBondV2PowerFeature,
    IBondV2FlameFeature
{
    private bool _powerIsOn = false;

    public bool PowerIsOn
    {
        get => _powerIsOn;
        set
        {
            if (_powerIsOn == value)
                return;
            _powerIsOn = value;
            PowerIsOnChangedEvent?.Invoke(this, value);
        }
    }

    public event EventHandler<bool>? PowerIsOnChangedEvent;

    /// <summary>
    /// Starts at 0, so a first push that reports flame 0 raises no FlameChangedEvent.
    /// </summary>
    private int _flame = 0;

    public int Flame
    {
        get => _flame;
        set
        {
            if (_flame == value)
                return;
            _flame = value;
            FlameChangedEvent?.Invoke(this, value);
        }
    }

    public event EventHandler<int>? FlameChangedEvent;

    /// <summary>
    /// Because this constructor is internal, code outside this assembly cannot create a plain fire
    /// device directly. The derived classes' public constructors still reach it.
    /// </summary>
    internal BondV2FireFeature(ILogger logger, BondV2ApiService api, string id) : base(logger, api, id)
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

    public async Task<BondV2ActionResult> SetFlameAsync(int flame)
    {
        // Accepts 0 to 100 inclusive. For example, 0 and 100 pass, while -1 or 101 log an error
        // and return FailureResult without sending any request.
        if (flame < 0 || flame > 100)
        {
            LogError("Invalid flame value. Supported range is 0 to 100");
            return BondV2ActionResult.FailureResult();
        }
        var action = new BondV2SetFlameAction(flame);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    public async Task<BondV2ActionResult> IncreaseFlameAsync(int increment)
    {
        // The increment must be 1 to 100, so zero is rejected too. For example, 0 or 150 fail
        // locally and the service is not called.
        if (increment < 1 || increment > 100)
        {
            LogError("Invalid flame increment value. Supported range is 1 to 100");
            return BondV2ActionResult.FailureResult();
        }
        var action = new BondV2IncreaseFlameAction(increment);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    /// Same 1 to 100 rule as increase.
    /// </summary>
    public async Task<BondV2ActionResult> DecreaseFlameAsync(int decrement) 
    {
        if (decrement < 1 || decrement > 100)
        {
            LogError("Invalid flame decrement value. Supported range is 1 to 100");
            return BondV2ActionResult.FailureResult();
        }
        var action = new BondV2DecreaseFlameAction(decrement);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    /// <summary>
    /// Reads only power and flame. The fan subclass calls this method first and then parses the
    /// same element again for its own fields. The timer subclass replaces this method entirely.
    /// </summary>
    internal override void ProcessBpupStatusUpdate(JsonElement dto)
    {
        try
        {
            var response = JsonSerializer.Deserialize<BpupFireFeatureStatusDto>(dto);
            LogStatusTrace(response);
            if (response == null)
                return;
            // A Power of 1 becomes true and any other number becomes false. Power handlers run
            // before Flame is updated.
            PowerIsOn = response.Power == 1;
            Flame = response.Flame;
        }
        catch (Exception e)
        {
            LogStatusException(e);
        }
    }
}
