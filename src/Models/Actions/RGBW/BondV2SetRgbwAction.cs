/*
 * Pairs the action name "SetRGB" with a BondV2RgbwDto that holds the red, green, blue and white
 * values as given.
 */
using System.ComponentModel.DataAnnotations;
using BondV2Control.Models.Json;
using System.Text.Json.Serialization;
namespace BondV2Control.Models.Actions.RGBW;

public record BondV2SetRgbwAction : BondV2ActionBase
{
    public BondV2SetRgbwAction(int r, int g, int b, int w)
        : base(Action: "SetRGB", new BondV2RgbwDto(R: r, G: g, B: b, W: w))
    {
    }
}
