/*
 * Contract for a direction feature exposing an integer direction, its change event, and set and
 * toggle commands.
 */
namespace BondV2Control.Models.Actions.Direction;

public interface IBondV2DirectionFeature
{
    int Direction { get; }
    event EventHandler<int> DirectionChangedEvent;

    Task<BondV2ActionResult> SetDirectionAsync(int direction);
    Task<BondV2ActionResult> ToggleDirectionAsync();
}
