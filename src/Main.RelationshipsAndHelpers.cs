/*
 * Keeps the relationships among the three ambient gang groups and the player's relationship group
 * in line with the script's gang flags, and provides small helpers for forced ped speech,
 * on-screen help text and inclusive random integers. GangRelationshipsHandler reads IsActiveGangs,
 * IsPlayerInGang and CurrentPlayerGangIndex, which are held elsewhere in the partial Main class,
 * and writes relationship settings into the game world. Each group pair is set in both directions
 * by separate calls. When the player belongs to a gang, its members who are fighting the player
 * are also disarmed and sent wandering.
 */
using System;
using System.Windows.Forms;
using GTA;
using GTA.Native;
using GTA.Math;
using NativeUI;
using System.Media;

public partial class Main : Script
{
    /// <summary>
    /// Nothing here records the previous state, so every call re-applies all pairs from the current
    /// flags. The gang-to-gang block runs first and the player block second, and the two touch
    /// disjoint pairs, so their order does not matter.
    /// </summary>
    private void GangRelationshipsHandler()
    {
        
        // Hate makes the three gangs fight each other. The else branch resets all six ordered
        // pairs to Neutral, which undoes an earlier Hate once the flag is cleared.
        if (IsActiveGangs)
        {
            // Families/Ballas
            World.SetRelationshipBetweenGroups(Relationship.Hate, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY"), Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS"));
            // Families/Mexican
            World.SetRelationshipBetweenGroups(Relationship.Hate, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY"), Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN"));
            // Ballas/Families
            World.SetRelationshipBetweenGroups(Relationship.Hate, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS"), Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY"));
            // Ballas/Mexican
            World.SetRelationshipBetweenGroups(Relationship.Hate, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS"), Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN"));
            // Mexican/Families
            World.SetRelationshipBetweenGroups(Relationship.Hate, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN"), Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY"));
            // Mexican/Ballas
            World.SetRelationshipBetweenGroups(Relationship.Hate, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN"), Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS"));
        }
        else if (!IsActiveGangs)
        {
            // Families/Ballas
            World.SetRelationshipBetweenGroups(Relationship.Neutral, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY"), Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS"));
            // Families/Mexican
            World.SetRelationshipBetweenGroups(Relationship.Neutral, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY"), Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN"));
            // Ballas/Families
            World.SetRelationshipBetweenGroups(Relationship.Neutral, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS"), Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY"));
            // Ballas/Mexican
            World.SetRelationshipBetweenGroups(Relationship.Neutral, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS"), Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN"));
            // Mexican/Families
            World.SetRelationshipBetweenGroups(Relationship.Neutral, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN"), Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY"));
            // Mexican/Ballas
            World.SetRelationshipBetweenGroups(Relationship.Neutral, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN"), Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS"));
        }

        // Handle when a player is in a gang...
        if (IsPlayerInGang)
        {
            // Index 0 maps to the Families group, 1 to Ballas and 2 to Mexican. Any other index
            // leaves the player's gang relationships unchanged and disarms nobody, even while
            // IsPlayerInGang is true.
            if (CurrentPlayerGangIndex == 0)
            {
                // The player's own gang is set to Companion and the other two to Hate, first from
                // each gang toward the player and then, below, from the player toward each gang.
                World.SetRelationshipBetweenGroups(Relationship.Companion, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY"), Game.Player.Character.RelationshipGroup);

                World.SetRelationshipBetweenGroups(Relationship.Hate, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS"), Game.Player.Character.RelationshipGroup);

                World.SetRelationshipBetweenGroups(Relationship.Hate, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN"), Game.Player.Character.RelationshipGroup);

                // Relationship pair
                World.SetRelationshipBetweenGroups(Relationship.Companion, Game.Player.Character.RelationshipGroup, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY"));

                World.SetRelationshipBetweenGroups(Relationship.Hate, Game.Player.Character.RelationshipGroup, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS"));

                World.SetRelationshipBetweenGroups(Relationship.Hate, Game.Player.Character.RelationshipGroup, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN"));

                // Calm down own gang members fighting the player...
                var pedList = World.GetNearbyPeds(Game.Player.Character, 50000f);
                // This guard is needed because the do-while body runs before its condition is
                // tested; with an empty array, pedList[0] would throw IndexOutOfRangeException.
                if (pedList.Length > 0)
                {
                    int index = 0;
                    do
                    {
                        // Peds in the array may have been deleted by the time the loop reaches
                        // them. The Exists check skips them before any property is read.
                        if (pedList[index].Exists())
                        {
                            // Disarm Families members in combat with the player...
                            if (pedList[index].RelationshipGroup == Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY") && Function.Call<bool>(Hash.IS_PED_IN_COMBAT, pedList[index], Game.Player.Character))
                            {
                                // The ped loses its weapons, drops its current combat task and is
                                // given a wander task. AlwaysKeepTask is set so that it keeps
                                // wandering. Because this runs on every call, a gang member that
                                // turns on the player again is disarmed again on the next pass.
                                pedList[index].Weapons.RemoveAll();
                                pedList[index].Task.ClearAll();
                                pedList[index].Task.WanderAround();
                                pedList[index].AlwaysKeepTask = true;
                            }
                        }
                        index += 1;
                    } while (index < pedList.Length);
                }
            }
            // The same pattern applies with Ballas as the friendly group. Families and Mexican are
            // hostile in both directions.
            if (CurrentPlayerGangIndex == 1)
            {
                World.SetRelationshipBetweenGroups(Relationship.Hate, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY"), Game.Player.Character.RelationshipGroup);

                World.SetRelationshipBetweenGroups(Relationship.Companion, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS"), Game.Player.Character.RelationshipGroup);

                World.SetRelationshipBetweenGroups(Relationship.Hate, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN"), Game.Player.Character.RelationshipGroup);

                // Relationship pair
                World.SetRelationshipBetweenGroups(Relationship.Hate, Game.Player.Character.RelationshipGroup, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY"));

                World.SetRelationshipBetweenGroups(Relationship.Companion, Game.Player.Character.RelationshipGroup, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS"));

                World.SetRelationshipBetweenGroups(Relationship.Hate, Game.Player.Character.RelationshipGroup, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN"));

                // Calm down own gang members fighting the player...
                var pedList = World.GetNearbyPeds(Game.Player.Character, 50000f);
                // The same empty-array guard is needed here, because the do-while body indexes
                // pedList before its condition is checked.
                if (pedList.Length > 0)
                {
                    int index = 0;
                    do
                    {
                        if (pedList[index].Exists())
                        {
                            // Disarm Ballas members in combat with the player...
                            if (pedList[index].RelationshipGroup == Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS") && Function.Call<bool>(Hash.IS_PED_IN_COMBAT, pedList[index], Game.Player.Character))
                            {
                                pedList[index].Weapons.RemoveAll();
                                pedList[index].Task.ClearAll();
                                pedList[index].Task.WanderAround();
                                pedList[index].AlwaysKeepTask = true;
                            }
                        }
                        index += 1;
                    } while (index < pedList.Length);
                }

            }
            // The same pattern applies with Mexican as the friendly group. Families and Ballas are
            // hostile in both directions.
            if (CurrentPlayerGangIndex == 2)
            {
                World.SetRelationshipBetweenGroups(Relationship.Hate, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY"), Game.Player.Character.RelationshipGroup);

                World.SetRelationshipBetweenGroups(Relationship.Hate, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS"), Game.Player.Character.RelationshipGroup);

                World.SetRelationshipBetweenGroups(Relationship.Companion, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN"), Game.Player.Character.RelationshipGroup);

                // Relationship pair
                World.SetRelationshipBetweenGroups(Relationship.Hate, Game.Player.Character.RelationshipGroup, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY"));

                World.SetRelationshipBetweenGroups(Relationship.Hate, Game.Player.Character.RelationshipGroup, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS"));

                World.SetRelationshipBetweenGroups(Relationship.Companion, Game.Player.Character.RelationshipGroup, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN"));

                // Calm down own gang members fighting the player...
                var pedList = World.GetNearbyPeds(Game.Player.Character, 50000f);
                // The same empty-array guard is needed here, for the same do-while reason.
                if (pedList.Length > 0)
                {
                    int index = 0;
                    do
                    {
                        if (pedList[index].Exists())
                        {
                            // Disarm Mexican members in combat with the player...
                            if (pedList[index].RelationshipGroup == Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN") && Function.Call<bool>(Hash.IS_PED_IN_COMBAT, pedList[index], Game.Player.Character))
                            {
                                pedList[index].Weapons.RemoveAll();
                                pedList[index].Task.ClearAll();
                                pedList[index].Task.WanderAround();
                                pedList[index].AlwaysKeepTask = true;

                            }
                        }
                        index += 1;
                    } while (index < pedList.Length);
                }
            }
        }
        // Leaving a gang resets all six player/gang pairs to Neutral, clearing any Companion or
        // Hate set earlier. Peds that were already disarmed stay that way.
        if (!IsPlayerInGang)
        {
            World.SetRelationshipBetweenGroups(Relationship.Neutral, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY"), Game.Player.Character.RelationshipGroup);
            World.SetRelationshipBetweenGroups(Relationship.Neutral, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS"), Game.Player.Character.RelationshipGroup);
            World.SetRelationshipBetweenGroups(Relationship.Neutral, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN"), Game.Player.Character.RelationshipGroup);
            World.SetRelationshipBetweenGroups(Relationship.Neutral, Game.Player.Character.RelationshipGroup, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY"));
            World.SetRelationshipBetweenGroups(Relationship.Neutral, Game.Player.Character.RelationshipGroup, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS"));
            World.SetRelationshipBetweenGroups(Relationship.Neutral, Game.Player.Character.RelationshipGroup, Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN"));
        }

        
    }

    /// <summary>
    /// The audio flag is raised just before the speech request and lowered right after it, so it is
    /// never left set when the method returns. The dialogue string is passed to the native
    /// unchanged as the speech name.
    /// </summary>
    private void PlayDialogue(Ped ped, string dialogue)
    {
        Function.Call(Hash.SET_AUDIO_FLAG, "IsDirectorModeActive", 1);
        Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE, ped, dialogue, "SPEECH_PARAMS_FORCE");
        Function.Call(Hash.SET_AUDIO_FLAG, "IsDirectorModeActive", 0);
    }

    /// <summary>
    /// The three natives must run in this order. The first starts a help-text entry with the
    /// "STRING" format, the second supplies the text for that component, and the third shows the
    /// entry that has been built.
    /// </summary>
    private void DisplayHelpTextThisFrame(string text)
    {
        Function.Call(Hash._SET_TEXT_COMPONENT_FORMAT, "STRING");
        Function.Call(Hash._ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash._DISPLAY_HELP_TEXT_FROM_STRING_LABEL, 0, 0, 1, -1);
    }

    // One Random serves every call: a new one seeded from the system clock on each call gave the
    // same number to every call within one clock tick.
    Random rand = new Random();

    /// <summary>
    /// Both bounds are inclusive. For example, min 1 and max 3 calls rand.Next(1, 4), which returns
    /// 1, 2 or 3. When min equals max, the result is always min.
    /// </summary>
    private int GetRandomIntInRange(int min, int max)
    {
        // Random.Next treats its upper bound as exclusive, so one is added to max. If max is
        // int.MaxValue, the addition wraps to int.MinValue in an unchecked context, and Next then
        // throws ArgumentOutOfRangeException. It also throws whenever min is greater than max + 1.
        return rand.Next(min, max + 1);
    }
}
