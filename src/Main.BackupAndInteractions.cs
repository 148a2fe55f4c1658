/*
 * Spawns gang backup and tracks nearby interactions for a player who belongs to one of three
 * gangs. RequestBackup creates a car near the player and fills it with one or two armed members of
 * the gang chosen by CurrentPlayerGangIndex, adding each member to the shared Backup list.
 * BackupEventHandler then walks that list, refreshing blips on living members, dropping dead ones
 * and sending all of them away when the player dies. InteractionEventHandler examines a ped close
 * to the player, sets the Can* flags that say which interactions apply, and drives the two-step
 * greeting and conversation exchanges requested through DoGreet and DoConversate.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using GTA;
using GTA.Math;
using GTA.Native;
using NativeUI;

public partial class Main : Script
{
    #region Request Backup

    /// <summary>
    /// Spawns one car and fills it according to the gang index: 0 uses the Families models, 1 the
    /// Ballas and 2 the Mexican gang, and any other index leaves the car empty. Each spawned member
    /// is stored in Backup so that BackupEventHandler can manage its blip and removal.
    /// </summary>
    private void RequestBackup()
    {
        // CarModels has a single entry, and each model index below is drawn up to Count - 1, so
        // models can be added to any of these lists without changing the picking code.
        List<VehicleHash> CarModels = new List<VehicleHash>() { VehicleHash.Emperor };
        List<PedHash> Grove = new List<PedHash>() { PedHash.FamCA01GMY, PedHash.FamDNF01GMY, PedHash.FamFor01GMY };
        List<PedHash> Ballas = new List<PedHash>() { PedHash.BallaEast01GMY, PedHash.BallaOrig01GMY, PedHash.BallaSout01GMY };
        List<PedHash> Mexican = new List<PedHash>() { PedHash.MexGoon01GMY, PedHash.MexGoon02GMY, PedHash.MexGoon03GMY };
        // The spawn point is a random point around the player, using a radius from
        // GetRandomIntInRange(15, 30), moved to the next street position by
        // GetNextPositionOnStreet.
        Vehicle Car = World.CreateVehicle(CarModels[GetRandomIntInRange(0, (CarModels.Count - 1))], World.GetNextPositionOnStreet(Game.Player.Character.Position.Around(GetRandomIntInRange(15, 30))));
        // The car is handed to the game's cleanup at once and no reference to it survives this
        // method, so only the peds are tracked afterwards.
        Car.MarkAsNoLongerNeeded();
        // CrewSize is the number of gang members in the car: 1 is a lone driver and 2 a driver
        // plus an armed passenger; any other value spawns nobody but still leaves the empty car.
        int CrewSize = GetRandomIntInRange(1, 2);

        if (CurrentPlayerGangIndex == 0)
        {
            switch (CrewSize)
            {
                case 1:
                    // Backup1 and Backup2 are overwritten on each request, so the Backup list is
                    // what keeps every spawned member reachable.
                    Backup1 = Car.CreatePedOnSeat(VehicleSeat.Driver, Grove[GetRandomIntInRange(0, (Grove.Count - 1))]);
                    // This is the same relationship group hash that InteractionEventHandler
                    // compares against, so backup members count as the player's gang there.
                    Backup1.RelationshipGroup = Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY");
                    Backup1.Weapons.Give(WeaponHash.Pistol, 9999, true, true);
                    Backup1.AddBlip();
                    Backup1.CurrentBlip.IsFriendly = true;
                    Backup1.CurrentBlip.Scale = 0.7f;
                    // The destination is the player's position at spawn time, and the driver does
                    // not follow the player after that. 4f is the arrival radius and 60f the
                    // speed.
                    Backup1.Task.DriveTo(Backup1.CurrentVehicle, Game.Player.Character.Position, 4f, 60f, 262144);
                    Backup1.AlwaysKeepTask = true;
                    // The ped is released to the game while still being held in Backup, and
                    // BackupEventHandler keeps managing its blip.
                    Backup1.MarkAsNoLongerNeeded();
                    Backup.Add(Backup1);
                    break;
                case 2:
                    Backup1 = Car.CreatePedOnSeat(VehicleSeat.Driver, Grove[GetRandomIntInRange(0, (Grove.Count - 1))]);
                    Backup1.RelationshipGroup = Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY");
                    Backup1.Weapons.Give(WeaponHash.Pistol, 9999, true, true);
                    Backup1.AddBlip();
                    Backup1.CurrentBlip.IsFriendly = true;
                    Backup1.CurrentBlip.Scale = 0.7f;
                    Backup1.Task.DriveTo(Backup1.CurrentVehicle, Game.Player.Character.Position, 4f, 60f, 262144);
                    Backup1.AlwaysKeepTask = true;
                    Backup1.MarkAsNoLongerNeeded();
                    Backup.Add(Backup1);
                    // The passenger gets a MicroSMG instead of a pistol and, rather than driving,
                    // is set to fight hated targets within a 50000 radius.
                    Backup2 = Car.CreatePedOnSeat(VehicleSeat.Passenger, Grove[GetRandomIntInRange(0, (Grove.Count - 1))]);
                    Backup2.RelationshipGroup = Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY");
                    Backup2.Weapons.Give(WeaponHash.MicroSMG, 9999, true, true);
                    Backup2.AddBlip();
                    Backup2.CurrentBlip.IsFriendly = true;
                    Backup2.CurrentBlip.Scale = 0.7f;
                    Backup2.Task.FightAgainstHatedTargets(50000f);
                    Backup2.AlwaysKeepTask = true;
                    Backup2.MarkAsNoLongerNeeded();
                    Backup.Add(Backup2);
                    break;
            }
        }

        // The same two crew layouts as the Families branch, using the Ballas models and
        // relationship group.
        if (CurrentPlayerGangIndex == 1)
        {
            switch (CrewSize)
            {
                case 1:
                    Backup1 = Car.CreatePedOnSeat(VehicleSeat.Driver, Ballas[GetRandomIntInRange(0, (Ballas.Count - 1))]);
                    Backup1.RelationshipGroup = Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS");
                    Backup1.Weapons.Give(WeaponHash.Pistol, 9999, true, true);
                    Backup1.AddBlip();
                    Backup1.CurrentBlip.IsFriendly = true;
                    Backup1.CurrentBlip.Scale = 0.7f;
                    Backup1.Task.DriveTo(Backup1.CurrentVehicle, Game.Player.Character.Position, 4f, 60f, 262144);
                    Backup1.AlwaysKeepTask = true;
                    Backup1.MarkAsNoLongerNeeded();
                    Backup.Add(Backup1);
                    break;
                case 2:
                    Backup1 = Car.CreatePedOnSeat(VehicleSeat.Driver, Ballas[GetRandomIntInRange(0, (Ballas.Count - 1))]);
                    Backup1.RelationshipGroup = Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS");
                    Backup1.Weapons.Give(WeaponHash.Pistol, 9999, true, true);
                    Backup1.AddBlip();
                    Backup1.CurrentBlip.IsFriendly = true;
                    Backup1.CurrentBlip.Scale = 0.7f;
                    Backup1.Task.DriveTo(Backup1.CurrentVehicle, Game.Player.Character.Position, 4f, 60f, 262144);
                    Backup1.AlwaysKeepTask = true;
                    Backup1.MarkAsNoLongerNeeded();
                    Backup.Add(Backup1);
                    Backup2 = Car.CreatePedOnSeat(VehicleSeat.Passenger, Ballas[GetRandomIntInRange(0, (Ballas.Count - 1))]);
                    Backup2.RelationshipGroup = Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS");
                    Backup2.Weapons.Give(WeaponHash.MicroSMG, 9999, true, true);
                    Backup2.AddBlip();
                    Backup2.CurrentBlip.IsFriendly = true;
                    Backup2.CurrentBlip.Scale = 0.7f;
                    Backup2.Task.FightAgainstHatedTargets(50000f);
                    Backup2.AlwaysKeepTask = true;
                    Backup2.MarkAsNoLongerNeeded();
                    Backup.Add(Backup2);
                    break;
            }
        }

        // The same two crew layouts again, using the Mexican gang models and relationship group.
        if (CurrentPlayerGangIndex == 2)
        {
            switch (CrewSize)
            {
                case 1:
                    Backup1 = Car.CreatePedOnSeat(VehicleSeat.Driver, Mexican[GetRandomIntInRange(0, (Mexican.Count - 1))]);
                    Backup1.RelationshipGroup = Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN");
                    Backup1.Weapons.Give(WeaponHash.Pistol, 9999, true, true);
                    Backup1.AddBlip();
                    Backup1.CurrentBlip.IsFriendly = true;
                    Backup1.CurrentBlip.Scale = 0.7f;
                    Backup1.Task.DriveTo(Backup1.CurrentVehicle, Game.Player.Character.Position, 4f, 60f, 262144);
                    Backup1.AlwaysKeepTask = true;
                    Backup1.MarkAsNoLongerNeeded();
                    Backup.Add(Backup1);
                    break;
                case 2:
                    Backup1 = Car.CreatePedOnSeat(VehicleSeat.Driver, Mexican[GetRandomIntInRange(0, (Mexican.Count - 1))]);
                    Backup1.RelationshipGroup = Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN");
                    Backup1.Weapons.Give(WeaponHash.Pistol, 9999, true, true);
                    Backup1.AddBlip();
                    Backup1.CurrentBlip.IsFriendly = true;
                    Backup1.CurrentBlip.Scale = 0.7f;
                    Backup1.Task.DriveTo(Backup1.CurrentVehicle, Game.Player.Character.Position, 4f, 60f, 262144);
                    Backup1.AlwaysKeepTask = true;
                    Backup1.MarkAsNoLongerNeeded();
                    Backup.Add(Backup1);
                    Backup2 = Car.CreatePedOnSeat(VehicleSeat.Passenger, Mexican[GetRandomIntInRange(0, (Mexican.Count - 1))]);
                    Backup2.RelationshipGroup = Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN");
                    Backup2.Weapons.Give(WeaponHash.MicroSMG, 9999, true, true);
                    Backup2.AddBlip();
                    Backup2.CurrentBlip.IsFriendly = true;
                    Backup2.CurrentBlip.Scale = 0.7f;
                    Backup2.Task.FightAgainstHatedTargets(50000f);
                    Backup2.AlwaysKeepTask = true;
                    Backup2.MarkAsNoLongerNeeded();
                    Backup.Add(Backup2);
                    break;
            }
        }
    }

    #endregion

    #region Backup EventHandler

    /// <summary>
    /// Keeps the Backup list in step with the world. When the player is dead, every member loses
    /// its blip, flees from the player's character and is released, which empties the list. The
    /// second loop then refreshes the blips of living members and drops dead ones.
    /// </summary>
    private void BackupEventHandler()
    {
        if (Game.Player.IsDead && Backup.Count > 0)
        {
            for (int i = 0; i < Backup.Count; i++)
            {
                Backup[i].CurrentBlip.Remove();
                Backup[i].Task.FleeFrom(Game.Player.Character);
                Backup[i].MarkAsNoLongerNeeded();
                // RemoveAt shifts later members down one slot, so i-- makes the next pass revisit
                // the same index. With [A, B], removing A at 0 moves B to 0, and i returns to 0
                // after the increment.
                Backup.RemoveAt(i);
                i--;
            }
        }

        for (int i = 0; i < Backup.Count; i++)
        {
            if (Backup[i].IsAlive)
            {
                // Scale and friendly colour are reapplied on every call for living members,
                // keeping their blips at the look set in RequestBackup.
                Backup[i].CurrentBlip.Scale = 0.7f;
                Backup[i].CurrentBlip.IsFriendly = true;
            }

            // IsAlive and IsDead are checked separately. A dead member skips the refresh above and
            // is removed here, using the same index adjustment as the first loop.
            if (Backup[i].IsDead)
            {
                Backup[i].CurrentBlip.Remove();
                Backup[i].MarkAsNoLongerNeeded();
                Backup.RemoveAt(i);
                i--;
            }
        }
    }

    #endregion

    #region Interaction EventHandler

    /// <summary>
    /// Runs only while IsPlayerInGang is true. It maps the gang index to the relationship group
    /// name used by RequestBackup and looks at a ped within 10 units. Within 3 units it recomputes
    /// every Can* flag from that ped and advances any pending greeting or conversation.
    /// </summary>
    private void InteractionEventHandler()
    {
        if (IsPlayerInGang)
        {
            // If the index is not 0, 1 or 2, the name keeps its initial value "NULL", and that
            // string's hash is what the comparisons below use.
            string CurrentPlayerGangName = "NULL";
            if (CurrentPlayerGangIndex == 0)
            {
                CurrentPlayerGangName = "AMBIENT_GANG_FAMILY";
            }
            if (CurrentPlayerGangIndex == 1)
            {
                CurrentPlayerGangName = "AMBIENT_GANG_BALLAS";
            }
            if (CurrentPlayerGangIndex == 2)
            {
                CurrentPlayerGangName = "AMBIENT_GANG_MEXICAN";
            }

            Ped[] CurrentLocalPeds = World.GetNearbyPeds(Game.Player.Character, 10f);
            if (CurrentLocalPeds.Length > 0)
            {
                // Only the first ped of the returned array is examined; any other peds within 10
                // units are ignored on this call.
                Ped Current = CurrentLocalPeds[0];
                // The search reaches past the 4.5 reset distance, and the distance is checked
                // against 3 so that the else branch can tell a ped that has moved just outside
                // range apart from one that is far away.
                if (World.GetDistance(Game.Player.Character.Position, Current.Position) <= 3f)
                {
                    if (Current.Exists() && Current.IsHuman && Current.RelationshipGroup == Function.Call<int>(Hash.GET_HASH_KEY, "COP"))
                    {
                        CanInsultCop = true;
                    }
                    else
                    {
                        CanInsultCop = false;
                    }

                    // Dead peds are split by group: a dead member of the player's gang sets
                    // CanTalkDeadHomie and any other dead ped sets CanTalkDead, so at most one of
                    // the two is true.
                    if (Current.RelationshipGroup == Function.Call<int>(Hash.GET_HASH_KEY, CurrentPlayerGangName) && Current.IsDead)
                    {
                        CanTalkDeadHomie = true;
                    }
                    else
                    {
                        CanTalkDeadHomie = false;
                    }

                    if (Current.RelationshipGroup != Function.Call<int>(Hash.GET_HASH_KEY, CurrentPlayerGangName) && Current.IsDead)
                    {
                        CanTalkDead = true;
                    }
                    else
                    {
                        CanTalkDead = false;
                    }

                    // CanGreet and CanConversate need the same living gang member and differ only
                    // in whether the player's character is using a scenario. The two are therefore
                    // never true together: greeting applies when the player is free, conversation
                    // while the player is in a scenario.
                    if (Current.Exists() && Current.IsAlive && Current.RelationshipGroup == Function.Call<int>(Hash.GET_HASH_KEY, CurrentPlayerGangName) && !Function.Call<bool>(Hash.IS_PED_USING_ANY_SCENARIO, Game.Player.Character))
                    {
                        CanGreet = true;
                    }
                    else
                    {
                        CanGreet = false;
                    }

                    if (Current.Exists() && Current.IsAlive && Current.RelationshipGroup == Function.Call<int>(Hash.GET_HASH_KEY, CurrentPlayerGangName) && Function.Call<bool>(Hash.IS_PED_USING_ANY_SCENARIO, Game.Player.Character))
                    {
                        CanConversate = true;
                    }
                    else
                    {
                        CanConversate = false;
                    }

                    // Greeting runs in two steps across calls. DoGreet requests it, and the first
                    // step has the player say GENERIC_HI and sets IsGreeting so that the line is
                    // not repeated.
                    if (!IsGreeting && DoGreet && Entity.Exists(Current))
                    {
                        PlayDialogue(Game.Player.Character, "GENERIC_HI");
                        IsGreeting = true;
                    }
                    // Once no speech is playing for the player's ped, the nearby ped answers with
                    // GENERIC_HI and both flags clear, ending the exchange. Until then this check
                    // repeats on each call.
                    if (Function.Call<int>(Hash.IS_ANY_SPEECH_PLAYING, Function.Call<int>(Hash.PLAYER_PED_ID)) == 0 && IsGreeting && DoGreet)
                    {
                        PlayDialogue(Current, "GENERIC_HI");
                        DoGreet = false;
                        IsGreeting = false;
                    }

                    // Conversation follows the same two-step pattern: the player says the
                    // CHAT_STATE line, and the ped gives the CHAT_RESP reply once the player's
                    // speech has finished.
                    if (!IsConversate && DoConversate && Entity.Exists(Current))
                    {
                        PlayDialogue(Game.Player.Character, "CHAT_STATE");
                        IsConversate = true;
                    }
                    if (Function.Call<int>(Hash.IS_ANY_SPEECH_PLAYING, Function.Call<int>(Hash.PLAYER_PED_ID)) == 0 && IsConversate && DoConversate)
                    {
                        PlayDialogue(Current, "CHAT_RESP");
                        DoConversate = false;
                        IsConversate = false;
                    }
                }
                else
                {
                    // Between 3 and 4.5 units nothing changes, so flags set at 3 units or closer
                    // survive small moves. At 4.5 units or more, for example 5 units away, every
                    // request and interaction flag is cleared, which cancels any half-finished
                    // greeting or conversation.
                    if (World.GetDistance(Game.Player.Character.Position, Current.Position) >= 4.5f)
                    {
                        IsGreeting = false;
                        CanGreet = false;
                        DoGreet = false;
                        IsConversate = false;
                        CanConversate = false;
                        DoConversate = false;
                        CanInsultCop = false;
                        CanTalkDead = false;
                        CanTalkDeadHomie = false;
                        Current = null;
                    }
                }
            }
        }
    }

    #endregion
}
