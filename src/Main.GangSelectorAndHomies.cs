/*
 * Handles leaving the gang selector and managing recruited homies for the Main script.
 * ResetGangMenu and ResetGangSelector put the NativeUI menus back to their first items, so the
 * next visit starts clean. SetGangSelectorModel swaps the player's model while the selector cop
 * keeps aiming at them. LeaveGangSelectorAndStartGangMod hides a teleport behind a screen fade,
 * then sets IsPlayerInGang and IsGangMod. Once IsPlayerInGang is set, RecruitHomiesEventHandler
 * reads the aimed-at ped, sets CanRecruitHomie and CanDismissHomie, and prunes the shared Homies
 * list that RecruitHomie and DismissHomie add to and remove from, all keyed on
 * CurrentPlayerGangIndex.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using GTA;
using GTA.Native;
using GTA.Math;
using NativeUI;
using System.Media;

public partial class Main : Script
{
    /// <summary>
    /// Puts the gang mod main menu back to its first item and unchecks both check items;
    /// IsActiveGangs is cleared here as well so the flag agrees with its now unchecked box.
    /// </summary>
    private void ResetGangMenu()
    {
        GangModMainMenu.RefreshIndex();
        GangModMainMenuOneHandCheck.Checked = false;
        GangModMainMenuActiveGangsCheck.Checked = false;

        IsActiveGangs = false;
    }

    /// <summary>
    /// Moves the selector's main menu, the three gang set menus and every appearance menu back to
    /// their first item, and sets each appearance list item to index 0 so the first entry is chosen
    /// when the selector is opened again.
    /// </summary>
    private void ResetGangSelector()
    {
        GangSelectorMainMenu.RefreshIndex();

        GangSelectorFamiliesSetMenu.RefreshIndex();
        GangSelectorBallasSetMenu.RefreshIndex();
        GangSelectorVagosSetMenu.RefreshIndex();

        GangSelectorFamiliesCGFAppearanceMenu.RefreshIndex();
        GangSelectorFamiliesCGFAppearanceMenuHeadListItem.Index = 0;
        GangSelectorFamiliesCGFAppearanceMenuTorsoListItem.Index = 0;
        GangSelectorFamiliesCGFAppearanceMenuLegListItem.Index = 0;
        GangSelectorFamiliesCGFAppearanceMenuAccessoryListItem.Index = 0;
        GangSelectorFamiliesCGFAppearanceMenuHatListItem.Index = 0;
        GangSelectorFamiliesCGFAppearanceMenuGlassesListItem.Index = 0;

        GangSelectorFamiliesCAFAppearanceMenu.RefreshIndex();
        GangSelectorFamiliesCAFAppearanceMenuHeadListItem.Index = 0;
        GangSelectorFamiliesCAFAppearanceMenuTorsoListItem.Index = 0;
        GangSelectorFamiliesCAFAppearanceMenuLegListItem.Index = 0;
        GangSelectorFamiliesCAFAppearanceMenuAccessoryListItem.Index = 0;
        GangSelectorFamiliesCAFAppearanceMenuHatListItem.Index = 0;
        GangSelectorFamiliesCAFAppearanceMenuGlassesListItem.Index = 0;

        // Some appearance menus have no accessory list item and the SRB menu also has a hair item,
        // so each block resets only the items that its own menu holds.
        GangSelectorFamiliesDNFAppearanceMenu.RefreshIndex();
        GangSelectorFamiliesDNFAppearanceMenuHeadListItem.Index = 0;
        GangSelectorFamiliesDNFAppearanceMenuTorsoListItem.Index = 0;
        GangSelectorFamiliesDNFAppearanceMenuLegListItem.Index = 0;
        GangSelectorFamiliesDNFAppearanceMenuHatListItem.Index = 0;
        GangSelectorFamiliesDNFAppearanceMenuGlassesListItem.Index = 0;

        GangSelectorBallasESBAppearanceMenu.RefreshIndex();
        GangSelectorBallasESBAppearanceMenuHeadListItem.Index = 0;
        GangSelectorBallasESBAppearanceMenuTorsoListItem.Index = 0;
        GangSelectorBallasESBAppearanceMenuLegListItem.Index = 0;
        GangSelectorBallasESBAppearanceMenuHatListItem.Index = 0;
        GangSelectorBallasESBAppearanceMenuGlassesListItem.Index = 0;

        GangSelectorBallasOCBAppearanceMenu.RefreshIndex();
        GangSelectorBallasOCBAppearanceMenuHeadListItem.Index = 0;
        GangSelectorBallasOCBAppearanceMenuTorsoListItem.Index = 0;
        GangSelectorBallasOCBAppearanceMenuLegListItem.Index = 0;
        GangSelectorBallasOCBAppearanceMenuAccessoryListItem.Index = 0;
        GangSelectorBallasOCBAppearanceMenuHatListItem.Index = 0;
        GangSelectorBallasOCBAppearanceMenuGlassesListItem.Index = 0;

        GangSelectorBallasSRBAppearanceMenu.RefreshIndex();
        GangSelectorBallasSRBAppearanceMenuHeadListItem.Index = 0;
        GangSelectorBallasSRBAppearanceMenuHairListItem.Index = 0;
        GangSelectorBallasSRBAppearanceMenuTorsoListItem.Index = 0;
        GangSelectorBallasSRBAppearanceMenuLegListItem.Index = 0;
        GangSelectorBallasSRBAppearanceMenuAccessoryListItem.Index = 0;
        GangSelectorBallasSRBAppearanceMenuHatListItem.Index = 0;
        GangSelectorBallasSRBAppearanceMenuGlassesListItem.Index = 0;

        GangSelectorVagosNSVAppearanceMenu.RefreshIndex();
        GangSelectorVagosNSVAppearanceMenuHeadListItem.Index = 0;
        GangSelectorVagosNSVAppearanceMenuTorsoListItem.Index = 0;
        GangSelectorVagosNSVAppearanceMenuLegListItem.Index = 0;
        GangSelectorVagosNSVAppearanceMenuAccessoryListItem.Index = 0;
        GangSelectorVagosNSVAppearanceMenuHatListItem.Index = 0;
        GangSelectorVagosNSVAppearanceMenuGlassesListItem.Index = 0;

        GangSelectorVagosLSVAppearanceMenu.RefreshIndex();
        GangSelectorVagosLSVAppearanceMenuHeadListItem.Index = 0;
        GangSelectorVagosLSVAppearanceMenuTorsoListItem.Index = 0;
        GangSelectorVagosLSVAppearanceMenuLegListItem.Index = 0;
        GangSelectorVagosLSVAppearanceMenuAccessoryListItem.Index = 0;
        GangSelectorVagosLSVAppearanceMenuHatListItem.Index = 0;
        GangSelectorVagosLSVAppearanceMenuGlassesListItem.Index = 0;

        GangSelectorVagosESVAppearanceMenu.RefreshIndex();
        GangSelectorVagosESVAppearanceMenuHeadListItem.Index = 0;
        GangSelectorVagosESVAppearanceMenuTorsoListItem.Index = 0;
        GangSelectorVagosESVAppearanceMenuLegListItem.Index = 0;
        GangSelectorVagosESVAppearanceMenuHatListItem.Index = 0;
        GangSelectorVagosESVAppearanceMenuGlassesListItem.Index = 0;
    }

    /// <summary>
    /// Turns the model name into a Model through the library's implicit string conversion, makes it
    /// the player's model, then poses the new character for the selector.
    /// </summary>
    private void SetGangSelectorModel(String model)
    {
        Model SetModel = model;

        Function.Call(Hash.SET_PLAYER_MODEL, Game.Player, SetModel.Hash);

        // Sets the new character's clothing components to the model defaults, so the outfit starts
        // from a known base for the appearance menus.
        Function.Call(Hash.SET_PED_DEFAULT_COMPONENT_VARIATION, Game.Player.Character);

        // Plays the "busted" idle animation with a duration of -1, so it keeps running until the
        // character's tasks are cleared, as LeaveGangSelectorAndStartGangMod does.
        Function.Call(
                        Hash.TASK_PLAY_ANIM,
                        Game.Player.Character,
                        "busted",
                        "idle_b",
                        8.0f,
                        -4.0f,
                        -1,
                        1 | 8,
                        0.0f,
                        false,
                        false,
                        false
                    );

        // Runs after the model swap so the cop aims at the character the player now controls; -1
        // keeps the aim task going with no time limit.
        GangSelectorCop.Task.AimAt(Game.Player.Character, -1);
    }

    /// <summary>
    /// Closes the selector and starts the gang mod; each step that changes the scene runs while the
    /// screen is faded out.
    /// </summary>
    private void LeaveGangSelectorAndStartGangMod()
    {
        MenuPool.CloseAllMenus();

        // Resets the selector menus right after closing them, so a later visit opens at the first
        // items.
        ResetGangSelector();

        Game.FadeScreenOut(500);

        // Waits longer than the 500 ms fade, so the screen is fully black before the cop is
        // deleted and the player is moved.
        Wait(1000);

        GangSelectorCop.Delete();

        // Clears the looping busted animation started by SetGangSelectorModel; without this the
        // player would stay in that pose after the teleport.
        Game.Player.Character.Task.ClearAllImmediately();

        Game.Player.Character.Position = new Vector3(117.7951f, -1687.924f, 29.36546f);
        Game.Player.Character.Heading = 228.6909f;

        // Destroys the selector's scripted cameras and then sets RenderingCamera to null, which
        // gives the view back to the gameplay camera.
        World.DestroyAllCameras();

        World.RenderingCamera = null;

        // Gives the new position a short pause to settle before the 500 ms fade-in starts.
        Wait(500);

        Game.FadeScreenIn(500);

        // The music is stopped only after the fade-in has started, so it carries on through the
        // transition.
        GangSelectorMusic.Stop();

        // GANGMOD INTRODUCTION...

        String PlayerGang = "NULL";
        // Both strings keep the "NULL" text unless CurrentPlayerGangIndex is 0, 1 or 2. The ~g~,
        // ~p~ and ~y~ tokens colour each gang name, and ~s~ returns to the standard colour. For
        // example, index 1 gives "~p~Ballas", with Families and Vagos named as the attackers.
        String AttackingGangs = "NULL";

        if (CurrentPlayerGangIndex == 0)
        {
            PlayerGang = "~g~Families";
            AttackingGangs = "~p~Ballas ~s~and~s~ ~y~Vagos";
        }

        if (CurrentPlayerGangIndex == 1)
        {
            PlayerGang = "~p~Ballas";
            AttackingGangs = "~g~Families ~s~and~s~ ~y~Vagos";
        }

        if (CurrentPlayerGangIndex == 2)
        {
            PlayerGang = "~y~Vagos";
            AttackingGangs = "~g~Families ~s~and~s~ ~p~Ballas";
        }

        UI.Notify("Welcome to GangMod 1.0 by evdelio.\nYou are currently in the " + PlayerGang + "~s~ gang.");
        UI.Notify(AttackingGangs + "~s~ will attack you on sight.");
        UI.Notify(PlayerGang + "~s~ are now your allies.");
        UI.Notify("Stay strapped and try to stay away from other neighborhoods.");

        DisplayHelpTextThisFrame("You now have access to the GangMod Interaction Menu.");

        // The pistol gets 100 rounds but isn't equipped; the Unarmed call with equip set to true
        // leaves the player holding fists after the intro.
        Game.Player.Character.Weapons.Give(WeaponHash.Pistol, 100, false, false);
        Game.Player.Character.Weapons.Give(WeaponHash.Unarmed, 9999, true, true);

        // These flags are set last, after all the scene work, so recruiting in
        // RecruitHomiesEventHandler only becomes possible once the player has been placed.
        IsPlayerInGang = true;

        IsPlayerUsingGangSelector = false;

        IsGangMod = true;

        // END OF GANGMOD INTRODUCTION..
    }

    /// <summary>
    /// Turns an aimed-at gang ped into a follower and adds it to Homies, which is the list that
    /// RecruitHomiesEventHandler compares with MaxHomies.
    /// </summary>
    private void RecruitHomie(Ped ped)
    {
        // Persistence keeps the game from removing the ped as ambient population. The player's
        // relationship group makes the ped friendly and is also what the dismiss checks test to
        // find a current homie.
        ped.IsPersistent = true;
        ped.RelationshipGroup = Game.Player.Character.RelationshipGroup;
        // Puts the ped into the player's group so it follows the player.
        Function.Call(Hash.SET_PED_AS_GROUP_MEMBER, ped, Function.Call<int>(Hash.GET_PLAYER_GROUP, Game.Player));

        // Give the newly recruited homie guns...
        int homie_gun_chance = GetRandomIntInRange(0, 2); // Give this homie one of the following guns...

        // Each value of homie_gun_chance picks one loadout: 0 gives a pistol, 1 a Micro SMG, and 2
        // both an assault rifle and a Micro SMG; every gun gets 9999 rounds and none is equipped.
        if (homie_gun_chance == 0)
        {
            ped.Weapons.Give(WeaponHash.Pistol, 9999, false, true); // Give this homie a 9mm Pistol...
        }

        if (homie_gun_chance == 1)
        {
            ped.Weapons.Give(WeaponHash.MicroSMG, 9999, false, true); // Give this homie a Micro SMG...
        }

        if (homie_gun_chance == 2)
        {
            ped.Weapons.Give(WeaponHash.AssaultRifle, 9999, false, true); // Give this homie an Assault Rifle.
            ped.Weapons.Give(WeaponHash.MicroSMG, 9999, false, true); // Give this homie a Micro SMG...
        }

        // Add a blip to this homie...
        ped.AddBlip();
        // A friendly blip at scale 0.7; the same values are set again on every live homie in the
        // pruning loop of RecruitHomiesEventHandler.
        ped.CurrentBlip.IsFriendly = true;
        ped.CurrentBlip.Scale = 0.7f;

        Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, ped, 46, true);
        // Clears whatever the ped was doing before, so its old ambient task doesn't keep running
        // once it is in the player's group.
        ped.Task.ClearAll();

        // Add this homie to the Homies list...
        Homies.Add(ped);
    }

    /// <summary>
    /// Does what RecruitHomie did, in reverse: removes the blip, takes the ped out of the player's
    /// group and out of Homies, and lets the game clean it up.
    /// </summary>
    private void DismissHomie(Ped ped)
    {
        // Remove the blip from this homie...
        ped.CurrentBlip.Remove();

        Function.Call(Hash.REMOVE_PED_FROM_GROUP, ped); // Remove this ped from the player's group.

        ped.MarkAsNoLongerNeeded();

        Homies.Remove(ped);

        // Gives the ped back the ambient group of the player's gang, so it no longer matches the
        // player's group and the recruit prompt appears for it again. For example, index 2 sets
        // AMBIENT_GANG_MEXICAN, which is the group the Vagos branch in RecruitHomiesEventHandler
        // tests.
        if(CurrentPlayerGangIndex == 0)
        {
            ped.RelationshipGroup = Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY");
        }

        if (CurrentPlayerGangIndex == 1)
        {
            ped.RelationshipGroup = Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS");
        }

        if (CurrentPlayerGangIndex == 2)
        {
            ped.RelationshipGroup = Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN");
        }
    }

    /// <summary>
    /// Does nothing unless IsPlayerInGang is set. Otherwise it works out which action applies to
    /// the ped being aimed at, shows the prompt and marker for it, and then removes homies that are
    /// dead or no longer human from Homies.
    /// </summary>
    private void RecruitHomiesEventHandler()
    {
        if (IsPlayerInGang)
        {
            // The native writes the free-aim entity into this output argument; its bool result
            // isn't used, and the entity is read back as a Ped.
            OutputArgument GetTarget = new OutputArgument();

            Function.Call<bool>(Hash.GET_ENTITY_PLAYER_IS_FREE_AIMING_AT, Game.Player, GetTarget);

            Target = GetTarget.GetResult<Ped>();

            // Only a living human ped that exists counts, and only while the player is aiming; any
            // other case goes to the else branch, which clears the target.
            if (Game.Player.IsAiming && Target.Exists() && Target.IsAlive && Target.IsHuman)
            {
                // Both flags are cleared first, so a target that is neither in the player's gang
                // nor a homie leaves no action enabled from the ped aimed at before it.
                CanRecruitHomie = false;
                CanDismissHomie = false;

                // All three gang branches follow the same pattern and differ only in the ambient
                // group name and the colour. A ped in the player's own gang's ambient group can be
                // recruited, and a ped in the player's relationship group can be dismissed.
                if (CurrentPlayerGangIndex == 0) // if this player is in the Families gang...
                {
                    if (Target.RelationshipGroup == Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_FAMILY"))
                    {
                        // The two count checks are opposites, so exactly one of them runs. For
                        // example, when Homies.Count equals MaxHomies the first check fails and
                        // the second shows the limit message, with both flags cleared.
                        if (Homies.Count < MaxHomies) // If there are fewer homies than the maximum...
                        {
                            DisplayHelpTextThisFrame("Press ~INPUT_CONTEXT~ to recruit this ~g~homie.");

                            World.DrawMarker(
                                                MarkerType.UpsideDownCone,
                                                Target.Position + Target.UpVector * 1.5f,
                                                Vector3.Zero,
                                                Vector3.Zero,
                                                new Vector3(0.5f, 0.5f, 0.5f),
                                                Color.LightGreen
                                            );

                            CanRecruitHomie = true;
                            CanDismissHomie = false;
                        }

                        if (Homies.Count >= MaxHomies)
                        {
                            DisplayHelpTextThisFrame("You have reached the maximum amount of homies.");

                            World.DrawMarker(
                                                MarkerType.UpsideDownCone,
                                                Target.Position + Target.UpVector * 1.5f,
                                                Vector3.Zero,
                                                Vector3.Zero,
                                                new Vector3(0.5f, 0.5f, 0.5f),
                                                Color.LightGreen
                                            );

                            CanRecruitHomie = false;
                            CanDismissHomie = false;
                        }
                    }
                    else
                    {
                        // Homies carry the player's relationship group, set by RecruitHomie, so
                        // this test finds current homies. A ped that is in neither group gets no
                        // prompt and keeps both flags false.
                        if (Target.RelationshipGroup == Game.Player.Character.RelationshipGroup)
                        {
                            DisplayHelpTextThisFrame("Press ~INPUT_CONTEXT~ to dismiss this ~g~homie.");

                            World.DrawMarker(
                                                MarkerType.UpsideDownCone,
                                                Target.Position + Target.UpVector * 1.5f,
                                                Vector3.Zero,
                                                Vector3.Zero,
                                                new Vector3(0.5f, 0.5f, 0.5f),
                                                Color.LightGreen
                                            );

                            CanRecruitHomie = false;
                            CanDismissHomie = true;
                        }
                    }
                }

                if(CurrentPlayerGangIndex == 1) // If this player is in the Ballas gang...
                {
                    // Same as the Families branch, but with the Ballas ambient group and purple
                    // prompts and marker.
                    if (Target.RelationshipGroup == Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_BALLAS"))
                    {
                        if (Homies.Count < MaxHomies) // If there are fewer homies than the maximum...
                        {
                            DisplayHelpTextThisFrame("Press ~INPUT_CONTEXT~ to recruit this ~p~homie.");

                            World.DrawMarker(
                                                MarkerType.UpsideDownCone,
                                                Target.Position + Target.UpVector * 1.5f,
                                                Vector3.Zero,
                                                Vector3.Zero,
                                                new Vector3(0.5f, 0.5f, 0.5f),
                                                Color.Purple
                                            );

                            CanRecruitHomie = true;
                            CanDismissHomie = false;
                        }

                        if (Homies.Count >= MaxHomies)
                        {
                            DisplayHelpTextThisFrame("You have reached the maximum amount of homies.");

                            World.DrawMarker(
                                                MarkerType.UpsideDownCone,
                                                Target.Position + Target.UpVector * 1.5f,
                                                Vector3.Zero,
                                                Vector3.Zero,
                                                new Vector3(0.5f, 0.5f, 0.5f),
                                                Color.Purple
                                            );

                            CanRecruitHomie = false;
                            CanDismissHomie = false;
                        }
                    }
                    else
                    {
                        if (Target.RelationshipGroup == Game.Player.Character.RelationshipGroup)
                        {
                            DisplayHelpTextThisFrame("Press ~INPUT_CONTEXT~ to dismiss this ~p~homie.");

                            World.DrawMarker(
                                                MarkerType.UpsideDownCone,
                                                Target.Position + Target.UpVector * 1.5f,
                                                Vector3.Zero,
                                                Vector3.Zero,
                                                new Vector3(0.5f, 0.5f, 0.5f),
                                                Color.Purple
                                            );

                            CanRecruitHomie = false;
                            CanDismissHomie = true;
                        }
                    }
                }

                if(CurrentPlayerGangIndex == 2) // If this player is in the Vagos gang...
                {
                    // Same as the Families branch, but with AMBIENT_GANG_MEXICAN and yellow
                    // prompts and marker.
                    if (Target.RelationshipGroup == Function.Call<int>(Hash.GET_HASH_KEY, "AMBIENT_GANG_MEXICAN"))
                    {
                        if (Homies.Count < MaxHomies) // If there are fewer homies than the maximum...
                        {
                            DisplayHelpTextThisFrame("Press ~INPUT_CONTEXT~ to recruit this ~y~homie.");

                            World.DrawMarker(
                                                MarkerType.UpsideDownCone,
                                                Target.Position + Target.UpVector * 1.5f,
                                                Vector3.Zero,
                                                Vector3.Zero,
                                                new Vector3(0.5f, 0.5f, 0.5f),
                                                Color.Yellow
                                            );

                            CanRecruitHomie = true;
                            CanDismissHomie = false;
                        }

                        if (Homies.Count >= MaxHomies)
                        {
                            DisplayHelpTextThisFrame("You have reached the maximum amount of homies.");

                            World.DrawMarker(
                                                MarkerType.UpsideDownCone,
                                                Target.Position + Target.UpVector * 1.5f,
                                                Vector3.Zero,
                                                Vector3.Zero,
                                                new Vector3(0.5f, 0.5f, 0.5f),
                                                Color.Yellow
                                            );

                            CanRecruitHomie = false;
                            CanDismissHomie = false;
                        }
                    }
                    else
                    {
                        if (Target.RelationshipGroup == Game.Player.Character.RelationshipGroup)
                        {
                            DisplayHelpTextThisFrame("Press ~INPUT_CONTEXT~ to dismiss this ~y~homie.");

                            World.DrawMarker(
                                                MarkerType.UpsideDownCone,
                                                Target.Position + Target.UpVector * 1.5f,
                                                Vector3.Zero,
                                                Vector3.Zero,
                                                new Vector3(0.5f, 0.5f, 0.5f),
                                                Color.Yellow
                                            );

                            CanRecruitHomie = false;
                            CanDismissHomie = true;
                        }
                    }
                }
            }
            else
            {
                // With no valid target, Target is cleared and both flags are set to false, so
                // neither recruit nor dismiss can be used.
                Target = null;
                CanRecruitHomie = false;
                CanDismissHomie = false;
            }

            // When the player is dead, every homie is taken out of the group, loses its blip,
            // flees from the player's character and is let go. RemoveAt followed by i-- keeps the
            // index on the next element. For example, with three homies, i=0 removes the first, i
            // becomes -1 and then 0 again, which now points to the former second homie, so the
            // list ends up empty.
            if (Game.Player.IsDead && Homies.Count > 0) // If the player dies and has homies...
            {
                // Remove all homies...
                for (int i = 0; i < Homies.Count; i++)
                {
                    Function.Call(Hash.REMOVE_PED_FROM_GROUP, Homies[i]); // Remove homies from the player's group...

                    Homies[i].CurrentBlip.Remove();

                    Homies[i].Task.FleeFrom(Game.Player.Character);
                    Homies[i].MarkAsNoLongerNeeded(); // Remove homies...

                    Homies.RemoveAt(i); // Remove each homie from the list...
                    i--;
                }
            }

            // Check all homies to see if they have died and/or aren't with the player anymore and/or removed....
            for (int i = 0; i < Homies.Count; i++)
            {
                // A homie that no longer reports as human is dropped. continue skips the later
                // checks, which would otherwise read a shifted index after the removal.
                if(!Homies[i].IsHuman)
                {
                    Homies[i].CurrentBlip.Remove();

                    Homies[i].MarkAsNoLongerNeeded();

                    Homies.RemoveAt(i);
                    i--;
                    continue;
                }

                if(Homies[i].IsAlive)
                {
                    // The friendly blip settings are set again on each live homie every time the
                    // loop runs.
                    Homies[i].CurrentBlip.Scale = 0.7f;
                    Homies[i].CurrentBlip.IsFriendly = true;
                }


                // If a homie has started fighting the player's character, its tasks are cleared so
                // that combat stops.
                if(Function.Call<bool>(Hash.IS_PED_IN_COMBAT, Homies[i], Game.Player.Character)) // If homie is in combat with player...
                {
                    Homies[i].Task.ClearAll();
                }

                // A dead homie loses its blip and is removed, with the same RemoveAt and i-- step
                // so the next element isn't skipped.
                if(Homies[i].IsDead)
                {
                    Homies[i].CurrentBlip.Remove();

                    Homies[i].MarkAsNoLongerNeeded();

                    Homies.RemoveAt(i);
                    i--;
                }
            }
        }
    }
    
}
