/*
 * Contract for a speed feature exposing an integer speed and its change event, with increase,
 * decrease and set commands.
 */
namespace BondV2Control.Models.Actions.Speed;

public interface IBondV2SpeedFeature
{
    int Speed { get; }
    event EventHandler<int> SpeedChangedEvent;

    Task<BondV2ActionResult> IncreaseSpeedAsync(int speed);
    Task<BondV2ActionResult> DecreaseSpeedAsync(int speed);
    Task<BondV2ActionResult> SetSpeedAsync(int speed);
}
