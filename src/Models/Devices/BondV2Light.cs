/*
 * Models a light whose optional capabilities are held as feature objects chosen at construction.
 * The on/off feature is always created. The brightness, color and color-temperature features exist
 * only when the constructor flags call for them. Each command checks that its feature exists and
 * otherwise returns a failure result without contacting the service. When a feature is absent, its
 * properties fall back to fixed defaults and its event accessors silently ignore subscriptions.
 * Pushed status is read as a generic key/value DTO, and each recognized key is passed to the
 * matching feature's update method.
 */
using BondV2Control.Models.Actions;
using BondV2Control.Models.Actions.Brightness;
using BondV2Control.Models.Actions.Color;
using BondV2Control.Models.Actions.ColorTemp;
using BondV2Control.Models.Actions.Light;
using BondV2Control.Models.BPUP;
using BondV2Control.Models.Features;
using BondV2Control.Services;
using Microsoft.Extensions.Logging;
using System.Text.Json;

namespace BondV2Control.Models.Devices;

public class BondV2Light : BondV2Device,
    IBondV2LightFeature,
    IBondV2BrightnessFeature,
    IBondV2ColorFeature,
    IBondV2ColorTempFeature
{
    /// <summary>
    /// Readonly and always assigned in the constructor, unlike the three optional features below.
    /// </summary>
    private readonly BondV2LightFeature? _light;
    private BondV2BrightnessFeature? _brightness;
    private BondV2ColorFeature? _color;
    private BondV2ColorTempFeature? _colorTemp;

    public bool LightIsOn => _light?.LightIsOn ?? false;

    public event EventHandler<bool>? LightIsOnChangedEvent
    {
        add {
            _light!.LightIsOnChangedEvent += value;
        }
        remove {
            _light!.LightIsOnChangedEvent -= value;
        }
    }

    /// <summary>
    /// Without a brightness feature this returns 100; for example, an on/off-only light always
    /// reports 100.
    /// </summary>
    public int Brightness => _brightness?.Brightness ?? 100;

    public event EventHandler<int>? BrightnessChangedEvent
    {
        add
        {
            // If the feature is absent, the handler is dropped silently; the subscriber gets no
            // error and never receives events.
            if (_brightness is not { } b) return;
            b.BrightnessChangedEvent += value;
        }
        remove
        {
            if (_brightness is not { } b) return;
            b.BrightnessChangedEvent -= value;
        }
    }

    /// <summary>
    /// With no color feature, the light reports 255 for each of Red, Green and Blue, and Hue 0,
    /// Saturation 0 and Value 255 below.
    /// </summary>
    public int Red => _color?.Red ?? 255;
    public int Green => _color?.Green ?? 255;
    public int Blue => _color?.Blue ?? 255;

    public event EventHandler<int[]>? RgbChangedEvent
    {
        add
        {
            if (_color is not { } c) return;
            c.RgbChangedEvent += value;
        }
        remove
        {
            if (_color is not { } c) return;
            c.RgbChangedEvent -= value;
        }
    }

    public int Hue => _color?.Hue ?? 0;
    public int Saturation => _color?.Saturation ?? 0;
    public int Value => _color?.Value ?? 255;

    public event EventHandler<int[]>? HsvChangedEvent
    {
        add
        {
            if (_color is not { } c) return;
            c.HsvChangedEvent += value;
        }
        remove
        {
            if (_color is not { } c) return;
            c.HsvChangedEvent -= value;
        }
    }

    /// <summary>
    /// Returns 0 when no color-temperature feature exists.
    /// </summary>
    public int ColorTemperature => _colorTemp?.ColorTemperature ?? 0;

    public event EventHandler<int>? ColorTemperatureChangedEvent
    {
        add
        {
            if (_colorTemp is not { } c) return;
            c.ColorTemperatureChangedEvent += value;
        }
        remove
        {
            if (_colorTemp is not { } c) return;
            c.ColorTemperatureChangedEvent -= value;
        }
    }

    /// <summary>
    /// All three flags default to false, which gives an on/off-only light.
    /// </summary>
    public BondV2Light(ILogger logger, BondV2ApiService apiService, string id, bool hasBrightnessFeature = false,
        bool hasColorFeature = false, bool hasColorTempFeature = false) : base(logger, apiService, id)
    {
        _light = new BondV2LightFeature(logger, apiService, id);
        // The brightness feature is created whenever any of the three flags is set, so a light
        // with color or color temperature also gets brightness control. For example, setting only
        // hasColorFeature to true creates both _brightness and _color.
        if (hasBrightnessFeature | hasColorFeature | hasColorTempFeature)
            _brightness = new BondV2BrightnessFeature(logger, apiService, id);
        if (hasColorFeature)
            _color = new BondV2ColorFeature(logger, apiService, id);
        if (hasColorTempFeature)
            _colorTemp = new BondV2ColorTempFeature(logger, apiService, id);
    }

    /// <summary>
    /// Every command below follows one pattern. It matches the feature into a local, returns
    /// FailureResult if the feature is absent, and otherwise awaits the feature's own method and
    /// returns its result.
    /// </summary>
    public async Task<BondV2ActionResult> TurnLightOnAsync()
    {
        if (_light is not { } l)
            return BondV2ActionResult.FailureResult();
        return await l.TurnLightOnAsync();
    }

    public async Task<BondV2ActionResult> TurnLightOffAsync()
    {
        if (_light is not { } l)
            return BondV2ActionResult.FailureResult();
        return await l.TurnLightOffAsync();
    }

    public async Task<BondV2ActionResult> ToggleLightAsync()
    {
        if (_light is not { } l)
            return BondV2ActionResult.FailureResult();
        return await l.ToggleLightAsync();
    }

    /// <summary>
    /// The brightness value is passed through with no check on this side.
    /// </summary>
    public async Task<BondV2ActionResult> SetBrightnessAsync(int brightness)
    {
        if (_brightness is not { } b)
            return BondV2ActionResult.FailureResult();
        return await b.SetBrightnessAsync(brightness);
    }

    public async Task<BondV2ActionResult> IncreaseBrightnessAsync(int increment)
    {
        if (_brightness is not { } b)
            return BondV2ActionResult.FailureResult();
        return await b.IncreaseBrightnessAsync(increment);
    }

    public async Task<BondV2ActionResult> DecreaseBrightnessAsync(int decrement)
    {
        if (_brightness is not { } b)
            return BondV2ActionResult.FailureResult();
        return await b.DecreaseBrightnessAsync(decrement);
    }

    public async Task<BondV2ActionResult> CycleBrightnessAsync(int increment)
    {
        if (_brightness is not { } b)
            return BondV2ActionResult.FailureResult();
        return await b.CycleBrightnessAsync(increment);
    }

    public async Task<BondV2ActionResult> SetRgbAsync(int red, int green, int blue)
    {
        if (_color is not { } c)
            return BondV2ActionResult.FailureResult();
        return await c.SetRgbAsync(red, green, blue);
    }

    public async Task<BondV2ActionResult> SetHsvAsync(int hue, int saturation, int value)
    {
        if (_color is not { } c)
            return BondV2ActionResult.FailureResult();
        return await c.SetHsvAsync(hue, saturation, value);
    }

    public async Task<BondV2ActionResult> CycleColorPresetAsync()
    {
        if (_color is not { } c)
            return BondV2ActionResult.FailureResult();
        return await c.CycleColorPresetAsync();
    }

    public async Task<BondV2ActionResult> CycleColorAsync(int degrees)
    {
        if (_color is not { } c)
            return BondV2ActionResult.FailureResult();
        return await c.CycleColorAsync(degrees);
    }

    public async Task<BondV2ActionResult> SetColorTemperatureAsync(int kelvin)
    {
        if (_colorTemp is not { } c)
            return BondV2ActionResult.FailureResult();
        return await c.SetColorTemperatureAsync(kelvin);
    }

    public async Task<BondV2ActionResult> IncreaseColorTemperatureAsync(int kelvin)
    {
        if (_colorTemp is not { } c)
            return BondV2ActionResult.FailureResult();
        return await c.IncreaseColorTemperatureAsync(kelvin);
    }

    public async Task<BondV2ActionResult> DecreaseColorTemperatureAsync(int kelvin)
    {
        if (_colorTemp is not { } c)
            return BondV2ActionResult.FailureResult();
        return await c.DecreaseColorTemperatureAsync(kelvin);
    }

    public async Task<BondV2ActionResult> CycleColorTemperatureAsync(int kelvin)
    {
        if (_colorTemp is not { } c)
            return BondV2ActionResult.FailureResult();
        return await c.CycleColorTemperatureAsync(kelvin);
    }

    public async Task<BondV2ActionResult> CycleColorTemperaturePresetAsync()
    {
        if (_colorTemp is not { } c)
            return BondV2ActionResult.FailureResult();
        return await c.CycleColorTemperaturePresetAsync();
    }

    /// <summary>
    /// State arrives as arbitrary keys. The DTO's ExtensionData is iterated, and each recognized
    /// key's raw JSON value goes to the matching feature, which parses it. Unknown keys are
    /// ignored, and the ?. calls skip keys whose feature is absent.
    /// </summary>
    internal override void ProcessBpupStatusUpdate(JsonElement dto)
    {
        try
        {
            var response = JsonSerializer.Deserialize<BpupDeviceStateDto>(dto);
            LogStatusTrace(response);
            if (response == null)
                return;
            // One try block surrounds the whole loop. An exception from one feature's update stops
            // the remaining keys of this push from being processed, which differs from the per-key
            // handling in the timer fireplace.
            foreach (var kvp in response.ExtensionData)
            {
                switch (kvp.Key)
                {
                    case "light":
                        // The ! is used because _light is always assigned.
                        _light!.UpdateLight(kvp.Value);
                        break;
                    case "brightness":
                        _brightness?.UpdateBrightness(kvp.Value);
                        break;
                    case "rgb":
                        _color?.UpdateRgb(kvp.Value);
                        break;
                    case "hsv":
                        _color?.UpdateHsv(kvp.Value);
                        break;
                    case "color_temp":
                        _colorTemp?.UpdateColorTemperature(kvp.Value);
                        break;
                }
            }
        }
        catch (Exception e)
        {
            LogStatusException(e);
        }
    }
}
