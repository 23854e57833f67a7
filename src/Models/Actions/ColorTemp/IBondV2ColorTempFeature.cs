/*
 * Contract for a color temperature feature: it exposes a current integer value and a change event,
 * and has set, step, cycle and preset commands.
 */
namespace BondV2Control.Models.Actions.ColorTemp;

public interface IBondV2ColorTempFeature
{
    int ColorTemperature { get; }
    /// <summary>
    /// The event passes the new integer value to its handlers.
    /// </summary>
    event EventHandler<int> ColorTemperatureChangedEvent;

    Task<BondV2ActionResult> SetColorTemperatureAsync(int kelvin);
    Task<BondV2ActionResult> IncreaseColorTemperatureAsync(int kelvin);
    Task<BondV2ActionResult> DecreaseColorTemperatureAsync(int kelvin);
    Task<BondV2ActionResult> CycleColorTemperatureAsync(int kelvin);
    Task<BondV2ActionResult> CycleColorTemperaturePresetAsync();
}
