/*
 * Contract for a flame feature exposing an integer level, its change event, and set, increase and
 * decrease commands.
 */
namespace BondV2Control.Models.Actions.Flame;

public interface IBondV2FlameFeature
{
    int Flame { get; }
    event EventHandler<int> FlameChangedEvent;

    Task<BondV2ActionResult> SetFlameAsync(int flame);
    Task<BondV2ActionResult> IncreaseFlameAsync(int increment);
    Task<BondV2ActionResult> DecreaseFlameAsync(int decrement);
}
