/*
 * Contract for a color feature that exposes RGB and HSV values, each set with its own change
 * event, and async set and cycle commands.
 */
namespace BondV2Control.Models.Actions.Color;

public interface IBondV2ColorFeature
{
    int Red { get; }
    int Green { get; }
    int Blue { get; }

    /// <summary>
    /// Both change events pass an int array rather than separate values.
    /// </summary>
    event EventHandler<int[]> RgbChangedEvent;

    int Hue { get; }
    int Saturation { get; }
    int Value { get; }

    event EventHandler<int[]> HsvChangedEvent;

    Task<BondV2ActionResult> SetRgbAsync(int red, int green, int blue);
    Task<BondV2ActionResult> SetHsvAsync(int hue, int saturation, int value);
    Task<BondV2ActionResult> CycleColorPresetAsync();
    Task<BondV2ActionResult> CycleColorAsync(int degrees);
}
