/*
 * Spawns a random car with a driver near the player when N is pressed, then has that car follow
 * the player. spawnVehicle01 picks a model, creates the car and driver, sends the driver after the
 * player and subscribes stalkPlayer to Tick. stalkPlayer reads the same shared fields and,
 * whenever the driver is idle, changes the engine state or issues a new drive task based on the
 * distance to the player.
 */
using System;
using System.Windows.Forms;
using GTA;
namespace Stalker
{
    public class main : Script
    {
        Vehicle suvStalker01;
        Ped suvDriver01;
        /// <summary>
        /// Model name chosen in spawnVehicle01; every spawn value from 1 to 19 maps to a name, so
        /// it is set before CreateVehicle uses it.
        /// </summary>
        string suv01;
        Random rnd = new Random();

        public main() 
        {
            KeyDown += new GTA.KeyEventHandler(KeyCheck_Down);
        }

        private void KeyCheck_Down(object sender, GTA.KeyEventArgs e) 
        {
            BindKey(Keys.N, new KeyPressDelegate(spawnVehicle01));
        }

        public void spawnVehicle01() 
        {
            // The upper bound of Next is exclusive, so spawn runs from 1 to 19, which is one value
            // for each model below.
            int spawn = rnd.Next(1, 20);

                if (spawn.Equals(1)) suv01 = "MINIVAN";
                 else if(spawn.Equals(2)) { suv01 = "STALION"; }
                 else if(spawn.Equals(3)) { suv01 = "SENTINEL"; }
                 else if(spawn.Equals(4)) { suv01 = "TRASH"; }
                 else if(spawn.Equals(5)) { suv01 = "PMP600"; }
                 else if(spawn.Equals(6)) { suv01 = "PHANTOM"; }
                 else if(spawn.Equals(7)) { suv01 = "VIGERO"; }
                 else if(spawn.Equals(8)) { suv01 = "VIGERO2"; }
                 else if(spawn.Equals(9)) { suv01 = "STRETCH"; }
                 else if(spawn.Equals(10)) { suv01 = "SCHAFTER"; }
                 else if(spawn.Equals(11)) { suv01 = "URANUS"; }
                 else if(spawn.Equals(12)) { suv01 = "ROMERO"; }
                 else if(spawn.Equals(13)) { suv01 = "EMPEROR2"; }
                 else if(spawn.Equals(14)) { suv01 = "HAKUMAI"; }
                 else if(spawn.Equals(15)) { suv01 = "CONTENDER"; }
                 else if(spawn.Equals(16)) { suv01 = "LANDSTALKER"; }
                 else if(spawn.Equals(17)) { suv01 = "ADMIRAL"; }
                 else if(spawn.Equals(18)) { suv01 = "BUS"; }
                 else if(spawn.Equals(19)) { suv01 = "BURRITO2"; }

             // Sets this script's tick interval to 10, so stalkPlayer is run often.
             Interval = 10;

            // The car and the driver each go to their own random point within 5 units of the
            // player, and the driver is only warped in if both exist.
            suvStalker01 = World.CreateVehicle(suv01, Player.Character.Position.Around(5.0f));
            suvDriver01 = World.CreatePed("M_Y_GMAF_LO_02", Player.Character.Position.Around(5.0f));
            if (Exists(suvStalker01))
            {
                if (Exists(suvDriver01))
                    suvDriver01.WarpIntoVehicle(suvStalker01, VehicleSeat.Driver);
            }

            if (Exists(suvStalker01))
            {
                // This first chase runs at speed 50, and stalkPlayer gives new orders once the
                // driver goes idle.
                if (Exists(suvDriver01))
                    suvDriver01.Task.DriveTo(Player, 50.0f, true);
            }

            if (Exists(suvDriver01)) 
            {
                suvDriver01.AttachBlip();
            }
            // One Tick handler, however many spawns, acts on the latest car and driver.
            Tick -= new EventHandler(stalkPlayer);
            Tick += new EventHandler(stalkPlayer);
        }

        private void stalkPlayer(object sender, EventArgs e) 
        {
            // Stops here if either the car or the driver no longer exists.
            if (!Exists(suvDriver01) || !Exists(suvStalker01)) return;
            // Under 20 units the engine goes off and above 23 it comes back on. Between 20 and 23
            // neither check fires, so the engine keeps its last state.
            if (suvDriver01.isIdle)
            {
                if (Player.Character.Position.DistanceTo(suvDriver01.Position) < 20.0f)
                {
                    suvStalker01.EngineRunning = false;
                }
            }

            if (suvDriver01.isIdle)
            {
                if(Player.Character.Position.DistanceTo(suvDriver01.Position) > 23.0f)
                {
                    suvStalker01.EngineRunning = true;
                }
            }
            // Farther bands send the driver after the player again at rising speeds: beyond 27 at
            // 7, beyond 110 at 30, and beyond 200 at 100 with the last flag false. For example, at
            // 150 units both the 27 and 110 checks pass.
            if (suvDriver01.isIdle)
            {
                if (Player.Character.Position.DistanceTo(suvDriver01.Position) > 27.0f)
                {
                    suvDriver01.Task.DriveTo(Player, 7.0f, true);
                }
            }
            if (suvDriver01.isIdle)
            { 
                if (Player.Character.Position.DistanceTo(suvDriver01.Position) > 110.0f)
                {
                    suvDriver01.Task.DriveTo(Player, 30.0f, true);
                }
            }
            if (suvDriver01.isIdle)
            {
                if (Player.Character.Position.DistanceTo(suvDriver01.Position) > 200.0f)
                {
                    suvDriver01.Task.DriveTo(Player, 100.0f, false);
                }
            }
        }
    }
}
