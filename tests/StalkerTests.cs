/*
 * Drives the stalker script through the stub host and checks the results: two presses of N spawn a
 * car whose driver heads for the player, and ticks then adjust the car by how far away the player
 * stands. World.Vehicles is static and shared by every script, so the tests read the newest car
 * with Last() or compare counts.
 */
using System.Linq;
using System.Windows.Forms;
using GTA;
using Xunit;

public class StalkerTests
{
    static Vehicle Stalk(bool idle, float distance)
    {
        var script = new Stalker.main();
        script.PressKey(Keys.N);
        script.PressKey(Keys.N);
        var car = World.Vehicles.Last();
        car.Driver.isIdle = idle;
        // The first tick runs with the player 10 units off, the second at the case's distance;
        // only X moves, so each distance equals d.
        foreach (var d in new[] { 10f, distance })
        {
            var position = car.Driver.Position;
            position.X += d;
            script.Player.Character.Position = position;
            script.RunTick();
        }
        return car;
    }

    [Fact]
    public void NSpawnsADriverAfterAFirstKey()
    {
        var script = new Stalker.main();
        int before = World.Vehicles.Count;
        script.PressKey(Keys.N);
        Assert.Equal(before, World.Vehicles.Count);
        script.PressKey(Keys.N);
        Assert.Equal(before + 1, World.Vehicles.Count);
        var car = World.Vehicles.Last();
        Assert.Contains(car.Model, "MINIVAN STALION SENTINEL TRASH PMP600 PHANTOM VIGERO VIGERO2 STRETCH SCHAFTER URANUS ROMERO EMPEROR2 HAKUMAI CONTENDER LANDSTALKER ADMIRAL BUS BURRITO2".Split(' '));
        Assert.Equal(car.Position, car.Driver.Position);
        Assert.Same(script.Player, car.Driver.Task.Target);
        Assert.Equal(50f, car.Driver.Task.Speed);
        Assert.True(car.Driver.Task.ObeyTrafficLaws && car.Driver.HasBlip);
        Assert.Equal(10, script.Interval);
    }

    [Theory]
    [InlineData(true, 10f, false, 50f, true)]
    [InlineData(true, 21.5f, false, 50f, true)]
    [InlineData(true, 25f, true, 50f, true)]
    [InlineData(true, 60f, true, 7f, true)]
    [InlineData(true, 150f, true, 30f, true)]
    [InlineData(true, 300f, true, 100f, false)]
    [InlineData(false, 300f, true, 50f, true)]
    public void DriverFollowsByDistanceWhenIdle(bool idle, float distance, bool engine, float speed, bool obeyTrafficLaws)
    {
        var car = Stalk(idle, distance);
        Assert.Equal(engine, car.EngineRunning);
        Assert.Equal(speed, car.Driver.Task.Speed);
        Assert.Equal(obeyTrafficLaws, car.Driver.Task.ObeyTrafficLaws);
    }
}
