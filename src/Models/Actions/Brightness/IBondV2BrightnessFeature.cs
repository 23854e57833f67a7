/*
 * Contract for a brightness feature: it exposes a current brightness and a change event, and has
 * four async commands that each return a BondV2ActionResult.
 */
namespace BondV2Control.Models.Actions.Brightness;

public interface IBondV2BrightnessFeature
{
    int Brightness { get; }
    event EventHandler<int> BrightnessChangedEvent;

    Task<BondV2ActionResult> SetBrightnessAsync(int brightness);
    Task<BondV2ActionResult> IncreaseBrightnessAsync(int increment);
    Task<BondV2ActionResult> DecreaseBrightnessAsync(int decrement);
    Task<BondV2ActionResult> CycleBrightnessAsync(int increment);
}
