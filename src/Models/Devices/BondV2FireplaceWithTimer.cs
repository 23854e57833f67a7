/*
 * Extends the fire device with a timer. SetTimerAsync sends the seconds value through the
 * inherited service, and Seconds holds the last pushed timer value. Status handling does not call
 * the base parser. It reads the pushed element as a generic key/value DTO, dispatches on each key,
 * and updates power, flame and timer itself.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.FpFan;
using BondV2Control.Models.Actions.Timer;
using BondV2Control.Models.BPUP;
using BondV2Control.Services;

using Microsoft.Extensions.Logging;

using System.Text.Json;

namespace BondV2Control.Models.Devices;

public class BondV2FireplaceWithTimer : BondV2FireFeature,
    IBondV2TimerFeature
{
    private int _seconds;

    public int Seconds
    {
        get => _seconds;
        set
        {
            // There is no equality guard here, so every pushed timer value raises
            // SecondsChangedEvent, even when the value is unchanged.
            _seconds = value;
            SecondsChangedEvent?.Invoke(this, _seconds);
        }
    }

    public event EventHandler<int>? SecondsChangedEvent;

    public BondV2FireplaceWithTimer(ILogger logger, BondV2ApiService apiService, string id) : base(logger, apiService, id)
    {
    }

    /// <summary>
    /// The seconds value is forwarded unchecked.
    /// </summary>
    public async Task<BondV2ActionResult> SetTimerAsync(int seconds)
    {
        var action = new BondV2SetTimerAction(seconds);
        return await ApiService.PerformDeviceActionAsync(Id, action);
    }

    internal override void ProcessBpupStatusUpdate(JsonElement dto)
    {
        try
        {
            var response = JsonSerializer.Deserialize<BpupDeviceStateDto>(dto);
            LogStatusTrace(response);
            if (response == null)
                return;
            // Each entry has its own try/catch. If GetInt32 throws on a non-numeric value, the
            // error is logged and the loop moves on to the next key; for example, a bad timer
            // value still lets power and flame update. Keys not listed in the switch are ignored.
            // The outer catch covers a failure in deserialization itself.
            foreach (var kvp in response.ExtensionData)
            {
                try
                {
                    switch (kvp.Key)
                    {
                        case "power":
                            PowerIsOn = kvp.Value.GetInt32() == 1;
                            break;
                        case "flame":
                            Flame = kvp.Value.GetInt32();
                            break;
                        case "timer":
                            Seconds = kvp.Value.GetInt32();
                            break;
                        // The fan keys are matched but do nothing, because this device keeps no
                        // fan state.
                        case "fpfan_power":
                            break;
                        case "fpfan_speed":
                            break;
                    }
                }
                catch (Exception e)
                {
                    LogStatusException(e);
                }
            }
        }
        catch (Exception e)
        {
            LogStatusException(e);
        }
    }
}
