/*
 * Contract for a timer feature holding a seconds value, its change event and a set command.
 */
namespace BondV2Control.Models.Actions.Timer;

public interface IBondV2TimerFeature
{
    int Seconds { get; }
    event EventHandler<int> SecondsChangedEvent;
    Task<BondV2ActionResult> SetTimerAsync(int seconds);
}
