namespace BondV2Control.Tests;

public class FireplaceTests() : BridgeTestBase("127.0.0.7")
{
    [Fact]
    public async Task Fireplace_commands_reach_the_bridge_and_pushes_update_power_and_flame()
    {
        var fireplace = Api.GetFireFeature(Ids.Fireplace);
        var power = Events<bool>(h => fireplace.PowerIsOnChangedEvent += h, 3);
        var flame = Events<int>(h => fireplace.FlameChangedEvent += h, 4);

        var results = new[]
        {
            await fireplace.TurnOnAsync(), await fireplace.TurnOffAsync(), await fireplace.TogglePowerAsync(),
            await fireplace.SetFlameAsync(80), await fireplace.IncreaseFlameAsync(10),
            await fireplace.DecreaseFlameAsync(30),
        };

        Assert.All(results, result => Assert.True(result.Success));
        Assert.Equal(new[] { true, false, true }, await power);
        // Flame starts at 50, then goes to 80, 80+10=90 and 90−30=60.
        Assert.Equal(new[] { 50, 80, 90, 60 }, await flame);
    }

    [Fact]
    public async Task A_flame_value_out_of_range_fails_and_sends_nothing()
    {
        var fireplace = Api.GetFireFeature(Ids.Fireplace);

        // The library rejects each of these values: 101 and −1 to set, 0 to increase and 101 to
        // decrease. So the bridge's flame stays at its starting 50, and the refusal is logged.
        Assert.False((await fireplace.SetFlameAsync(101)).Success);
        Assert.False((await fireplace.SetFlameAsync(-1)).Success);
        Assert.False((await fireplace.IncreaseFlameAsync(0)).Success);
        Assert.False((await fireplace.DecreaseFlameAsync(101)).Success);
        Assert.Equal(50, await StateAsync(Ids.Fireplace, "flame"));
        Assert.Contains(Logger.Messages, message => message.Contains("Invalid flame decrement value"));
    }

    [Fact]
    public async Task Fireplace_with_fan_follows_pushed_fan_power_and_speed()
    {
        var fireplace = Api.GetFireplaceWithFan(Ids.FireplaceWithFan);
        var fanPower = Events<bool>(h => fireplace.FireplaceFanPowerIsOnChangedEvent += h, 2);
        var fanSpeed = Events<int>(h => fireplace.FireplaceFanSpeedChangedEvent += h, 2);

        await fireplace.TurnOnAsync();
        await fireplace.SetFlameAsync(70);
        Assert.True((await fireplace.TurnFireplaceFanOnAsync()).Success);
        Assert.True((await fireplace.TurnFireplaceFanOffAsync()).Success);
        Assert.True((await fireplace.SetFireplaceFanSpeedAsync(3)).Success);

        // Fan power goes on, then off. The fan speed's first value, 1, arrives with a push from an
        // earlier command, and 3 follows SetFireplaceFanSpeedAsync.
        Assert.Equal(new[] { true, false }, await fanPower);
        Assert.Equal(new[] { 1, 3 }, await fanSpeed);
        // The plain fireplace power and flame are still tracked from the same pushes that carry
        // the fan keys.
        Assert.Equal((true, 70), (fireplace.PowerIsOn, fireplace.Flame));
    }

    [Fact]
    public async Task Fireplace_with_timer_follows_the_pushed_timer()
    {
        var fireplace = Api.GetFireplaceWithTimer(Ids.FireplaceWithTimer);
        var seconds = Events<int>(h => fireplace.SecondsChangedEvent += h, 1);

        // SetTimer is stored by the bridge under timer, which the wrapper reports as seconds.
        Assert.True((await fireplace.SetTimerAsync(600)).Success);

        Assert.Equal(new[] { 600 }, await seconds);
    }

    [Fact]
    public async Task A_bad_pushed_timer_does_not_stop_the_other_keys()
    {
        var fireplace = Api.GetFireplaceWithTimer(Ids.FireplaceWithTimer);
        var flame = Events<int>(h => fireplace.FlameChangedEvent += h, 1);

        // This injected push carries a string timer instead of a number; the flame and power in
        // the same body must still be read.
        await InjectAsync($"{{\"t\":\"devices/{Ids.FireplaceWithTimer}/state\",\"b\":{{\"power\":1,\"timer\":\"x\",\"flame\":70}}}}");

        Assert.Equal(new[] { 70 }, await flame);
        Assert.True(fireplace.PowerIsOn);
    }
}
