// A plain stand-in for the game's script host: only what src/main.cs calls, plus the host's side.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GTA
{
    public delegate void KeyEventHandler(object sender, KeyEventArgs e);
    public delegate void KeyPressDelegate();
    public class KeyEventArgs : EventArgs { }
    public enum VehicleSeat { Driver }

    public struct Vector3
    {
        static readonly Random rnd = new Random();
        public float X, Y, Z;

        public Vector3(float x, float y, float z)
        {
            X = x; Y = y; Z = z;
        }

        public Vector3 Around(float distance)
        {
            double angle = rnd.NextDouble() * 2 * Math.PI;
            return new Vector3(X + distance * (float)Math.Cos(angle), Y + distance * (float)Math.Sin(angle), Z);
        }

        public float DistanceTo(Vector3 other)
        {
            float x = X - other.X, y = Y - other.Y, z = Z - other.Z;
            return (float)Math.Sqrt(x * x + y * y + z * z);
        }
    }

    public class Vehicle
    {
        public string Model;
        public Vector3 Position;
        public bool EngineRunning = true;
        public Ped Driver;
    }

    public class Ped
    {
        public Vector3 Position;
        public bool isIdle;
        public bool HasBlip;
        public readonly PedTasks Task = new PedTasks();

        /// <summary>
        /// The seat argument is ignored here and the ped always becomes the driver, whereas the
        /// game seats it where asked.
        /// </summary>
        public void WarpIntoVehicle(Vehicle vehicle, VehicleSeat seat)
        {
            vehicle.Driver = this;
            Position = vehicle.Position;
        }

        public void AttachBlip()
        {
            HasBlip = true;
        }
    }

    public class PedTasks
    {
        public Player Target;
        public float Speed;
        public bool ObeyTrafficLaws;

        public void DriveTo(Player target, float speed, bool obeyTrafficLaws)
        {
            Target = target; Speed = speed; ObeyTrafficLaws = obeyTrafficLaws;
        }
    }

    public class Player
    {
        public readonly Ped Character = new Ped();
    }

    public static class World
    {
        public static readonly List<Vehicle> Vehicles = new List<Vehicle>();

        public static Vehicle CreateVehicle(string model, Vector3 position)
        {
            var vehicle = new Vehicle { Model = model, Position = position };
            Vehicles.Add(vehicle);
            return vehicle;
        }

        public static Ped CreatePed(string model, Vector3 position)
        {
            return new Ped { Position = position };
        }
    }

    public class Script
    {
        readonly Dictionary<Keys, KeyPressDelegate> bindings = new Dictionary<Keys, KeyPressDelegate>();
        public event KeyEventHandler KeyDown;
        public event EventHandler Tick;
        public int Interval;
        public readonly Player Player = new Player();

        public bool Exists(object thing)
        {
            return thing != null;
        }

        public void BindKey(Keys key, KeyPressDelegate action)
        {
            bindings[key] = action;
        }

        public void PressKey(Keys key)
        {
            KeyPressDelegate action;
            if (bindings.TryGetValue(key, out action)) action();
            KeyDown?.Invoke(this, new KeyEventArgs());
        }

        /// <summary>
        /// Tick fires only when this is called; the game's script host raises it by itself every
        /// Interval milliseconds.
        /// </summary>
        public void RunTick()
        {
            Tick?.Invoke(this, EventArgs.Empty);
        }
    }
}
