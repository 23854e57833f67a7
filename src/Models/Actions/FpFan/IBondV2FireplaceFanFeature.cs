/*
 * Contract for a fireplace fan feature with power state and speed as separate properties, each
 * with its own change event.
 */
namespace BondV2Control.Models.Actions.FpFan;

public interface IBondV2FireplaceFanFeature
{
    bool FireplaceFanPowerIsOn { get; }
    event EventHandler<bool> FireplaceFanPowerIsOnChangedEvent;

    /// <summary>
    /// Speed can be set directly, but there are no increase or decrease commands.
    /// </summary>
    int FireplaceFanSpeed { get; }
    event EventHandler<int> FireplaceFanSpeedChangedEvent;

    Task<BondV2ActionResult> TurnFireplaceFanOnAsync();
    Task<BondV2ActionResult> TurnFireplaceFanOffAsync();
    Task<BondV2ActionResult> SetFireplaceFanSpeedAsync(int speed);
}
