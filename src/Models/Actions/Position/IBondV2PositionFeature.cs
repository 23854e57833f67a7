/*
 * Contract for a position feature exposing an integer position, its change event, and relative and
 * absolute move commands.
 */
namespace BondV2Control.Models.Actions.Position;

public interface IBondV2PositionFeature
{
    int Position { get; }
    event EventHandler<int> PositionChangedEvent;

    Task<BondV2ActionResult> DecreasePositionAsync(int amount);
    Task<BondV2ActionResult> IncreasePositionAsync(int amount);
    Task<BondV2ActionResult> SetPositionAsync(int position);
}
