// Plays the game's part: creates the script and hands it key presses and ticks from standard input.
using System;
using System.Threading;
using System.Windows.Forms;
using GTA;

class Program
{
    static void Main()
    {
        var script = new Stalker.main();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            float distance;
            Keys key;
            if (float.TryParse(line, out distance))
            {
                // World.Vehicles only grows when the script spawns a car, so a distance typed
                // before any N presses has nobody to measure from.
                if (World.Vehicles.Count == 0)
                {
                    Console.WriteLine("no stalker yet");
                    continue;
                }
                // The last vehicle in the list is the one spawned most recently, so its driver is
                // the one being stalked.
                var driver = World.Vehicles[World.Vehicles.Count - 1].Driver;
                driver.isIdle = true;
                var position = driver.Position;
                // Only X shifts, so the player ends up exactly the typed distance from the driver;
                // typing 60 puts them 60 units away.
                position.X += distance;
                script.Player.Character.Position = position;
                // Waiting Interval milliseconds before the tick stands in for the game's own tick
                // timer.
                Thread.Sleep(script.Interval);
                script.RunTick();
            }
            else if (Enum.TryParse(line, true, out key))
            {
                script.PressKey(key);
            }
            else
            {
                Console.WriteLine("not a key: " + line);
                continue;
            }
            foreach (var car in World.Vehicles)
            {
                Console.WriteLine(car.Model + ": engine " + (car.EngineRunning ? "on" : "off")
                    + ", drives at " + car.Driver.Task.Speed
                    + (car.Driver.Task.ObeyTrafficLaws ? "" : " ignoring traffic laws")
                    + (car.Driver.HasBlip ? ", blip" : ""));
            }
        }
    }
}
