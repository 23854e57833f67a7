/*
 * Contract for a light feature: it exposes on/off state and its change event, and has on, off and
 * toggle commands.
 */
namespace BondV2Control.Models.Actions.Light;

public interface IBondV2LightFeature
{
    bool LightIsOn { get; }
    event EventHandler<bool> LightIsOnChangedEvent;
    Task<BondV2ActionResult> TurnLightOnAsync();
    Task<BondV2ActionResult> TurnLightOffAsync();
    Task<BondV2ActionResult> ToggleLightAsync();
}
