/*
 * Contract for an open feature exposing open state and position, each with a change event, and
 * open, close and toggle commands.
 */
namespace BondV2Control.Models.Actions.Open;

public interface IBondV2OpenFeature
{
    bool IsOpen { get; }
    /// <summary>
    /// Position and PositionChangedEvent match IBondV2PositionFeature in name and type, so one
    /// implicit member satisfies both interfaces.
    /// </summary>
    int Position { get; }
    event EventHandler<bool> IsOpenChangedEvent;
    event EventHandler<int> PositionChangedEvent;

    Task<BondV2ActionResult> OpenAsync();
    Task<BondV2ActionResult> CloseAsync();
    Task<BondV2ActionResult> ToggleOpenAsync();
}
