using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace BondV2Control.Models.Actions.Preset;

/// <summary>
/// Represents a preset action for the Bond V2 device.
/// </summary>
public record BondV2PresetAction : BondV2ActionBase
{
    /// <inheritdoc />
    public BondV2PresetAction()
        : base(Action: "Preset", "{}")
    {
    }
}
