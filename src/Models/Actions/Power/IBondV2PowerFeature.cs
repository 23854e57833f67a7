/*
 * Contract for a power feature: it exposes on/off state and its change event, and has on, off and
 * toggle commands.
 */
namespace BondV2Control.Models.Actions.Power;

public interface IBondV2PowerFeature
{
    bool PowerIsOn { get; }
    event EventHandler<bool> PowerIsOnChangedEvent;

    Task<BondV2ActionResult> TurnOnAsync();
    Task<BondV2ActionResult> TurnOffAsync();
    Task<BondV2ActionResult> TogglePowerAsync();
}
