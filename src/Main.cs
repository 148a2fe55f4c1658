/*
 * Sets up a game script that marks a spot on the map where the player can enter a staged scene,
 * pick a gang from menus, leave that gang later, and open an interaction menu. The constructor
 * reads the interaction key from an ini file, places the spot and its blip, and builds the menus.
 * It then hooks a tick handler that runs about every frame and a key handler. The two handlers
 * share boolean flags: per-tick code sets the Can... flags from the player's distance to the spot,
 * and OnKeyDown acts on those flags when the context control is pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Collections.Generic;

using NativeUI;

using GTA;
using GTA.Math;
using GTA.Native;

public partial class Main : Script {
    /// <summary>
    /// Every menu is added to this pool, so the single ProcessMenus call in OnTick draws and
    /// handles input for all of them, and IsAnyMenuOpen answers for the whole pool.
    /// </summary>
    MenuPool MenuPool = new MenuPool();

    /// <summary>
    /// Shown when the player enters the selector scene. Once no menu in the pool is open while the
    /// scene is active, GangSelectorLocationEventHandler runs the exit sequence.
    /// </summary>
    UIMenu GangSelectorMainMenu;
    UIMenu GangSelectorFamiliesSetMenu;
    UIMenu GangSelectorBallasSetMenu;
    UIMenu GangSelectorVagosSetMenu;
    UIMenu GangSelectorFamiliesCGFAppearanceMenu;
    UIMenu GangSelectorFamiliesCAFAppearanceMenu;
    UIMenu GangSelectorFamiliesDNFAppearanceMenu;
    UIMenu GangSelectorBallasESBAppearanceMenu;
    UIMenu GangSelectorBallasOCBAppearanceMenu;
    UIMenu GangSelectorBallasSRBAppearanceMenu;
    UIMenu GangSelectorVagosNSVAppearanceMenu;
    UIMenu GangSelectorVagosLSVAppearanceMenu;
    UIMenu GangSelectorVagosESVAppearanceMenu;

    //Family CGF Appearance Menu
    UIMenuListItem GangSelectorFamiliesCGFAppearanceMenuHeadListItem;
    UIMenuListItem GangSelectorFamiliesCGFAppearanceMenuTorsoListItem;
    UIMenuListItem GangSelectorFamiliesCGFAppearanceMenuLegListItem;
    UIMenuListItem GangSelectorFamiliesCGFAppearanceMenuAccessoryListItem;
    UIMenuListItem GangSelectorFamiliesCGFAppearanceMenuHatListItem;
    UIMenuListItem GangSelectorFamiliesCGFAppearanceMenuGlassesListItem;

    //Family CAF Appearance Menu
    UIMenuListItem GangSelectorFamiliesCAFAppearanceMenuHeadListItem;
    UIMenuListItem GangSelectorFamiliesCAFAppearanceMenuTorsoListItem;
    UIMenuListItem GangSelectorFamiliesCAFAppearanceMenuLegListItem;
    UIMenuListItem GangSelectorFamiliesCAFAppearanceMenuAccessoryListItem;
    UIMenuListItem GangSelectorFamiliesCAFAppearanceMenuHatListItem;
    UIMenuListItem GangSelectorFamiliesCAFAppearanceMenuGlassesListItem;

    //Family DNF Appearance Menu
    UIMenuListItem GangSelectorFamiliesDNFAppearanceMenuHeadListItem;
    UIMenuListItem GangSelectorFamiliesDNFAppearanceMenuTorsoListItem;
    UIMenuListItem GangSelectorFamiliesDNFAppearanceMenuLegListItem;
    UIMenuListItem GangSelectorFamiliesDNFAppearanceMenuHatListItem;
    UIMenuListItem GangSelectorFamiliesDNFAppearanceMenuGlassesListItem;

    //Ballas ESB Appearance Menu
    UIMenuListItem GangSelectorBallasESBAppearanceMenuHeadListItem;
    UIMenuListItem GangSelectorBallasESBAppearanceMenuTorsoListItem;
    UIMenuListItem GangSelectorBallasESBAppearanceMenuLegListItem;
    UIMenuListItem GangSelectorBallasESBAppearanceMenuHatListItem;
    UIMenuListItem GangSelectorBallasESBAppearanceMenuGlassesListItem;

    //Ballas OCB Appearance Menu
    UIMenuListItem GangSelectorBallasOCBAppearanceMenuHeadListItem;
    UIMenuListItem GangSelectorBallasOCBAppearanceMenuTorsoListItem;
    UIMenuListItem GangSelectorBallasOCBAppearanceMenuLegListItem;
    UIMenuListItem GangSelectorBallasOCBAppearanceMenuAccessoryListItem;
    UIMenuListItem GangSelectorBallasOCBAppearanceMenuHatListItem;
    UIMenuListItem GangSelectorBallasOCBAppearanceMenuGlassesListItem;

    //Ballas SRB Appearance Menu
    UIMenuListItem GangSelectorBallasSRBAppearanceMenuHeadListItem;
    UIMenuListItem GangSelectorBallasSRBAppearanceMenuHairListItem;
    UIMenuListItem GangSelectorBallasSRBAppearanceMenuTorsoListItem;
    UIMenuListItem GangSelectorBallasSRBAppearanceMenuLegListItem;
    UIMenuListItem GangSelectorBallasSRBAppearanceMenuAccessoryListItem;
    UIMenuListItem GangSelectorBallasSRBAppearanceMenuHatListItem;
    UIMenuListItem GangSelectorBallasSRBAppearanceMenuGlassesListItem;

    //Vagos NS Appearance Menu
    UIMenuListItem GangSelectorVagosNSVAppearanceMenuHeadListItem;
    UIMenuListItem GangSelectorVagosNSVAppearanceMenuTorsoListItem;
    UIMenuListItem GangSelectorVagosNSVAppearanceMenuLegListItem;
    UIMenuListItem GangSelectorVagosNSVAppearanceMenuAccessoryListItem;
    UIMenuListItem GangSelectorVagosNSVAppearanceMenuHatListItem;
    UIMenuListItem GangSelectorVagosNSVAppearanceMenuGlassesListItem;

    //Vagos LSV Appearance Menu
    UIMenuListItem GangSelectorVagosLSVAppearanceMenuHeadListItem;
    UIMenuListItem GangSelectorVagosLSVAppearanceMenuTorsoListItem;
    UIMenuListItem GangSelectorVagosLSVAppearanceMenuLegListItem;
    UIMenuListItem GangSelectorVagosLSVAppearanceMenuAccessoryListItem;
    UIMenuListItem GangSelectorVagosLSVAppearanceMenuHatListItem;
    UIMenuListItem GangSelectorVagosLSVAppearanceMenuGlassesListItem;

    //Vagos ESV Appearance Menu
    UIMenuListItem GangSelectorVagosESVAppearanceMenuHeadListItem;
    UIMenuListItem GangSelectorVagosESVAppearanceMenuTorsoListItem;
    UIMenuListItem GangSelectorVagosESVAppearanceMenuLegListItem;
    UIMenuListItem GangSelectorVagosESVAppearanceMenuHatListItem;
    UIMenuListItem GangSelectorVagosESVAppearanceMenuGlassesListItem;

    //Gang Mod Menu
    UIMenu GangModMainMenu;
    UIMenuListItem GangModMainMenuActionsListItem;
    UIMenuCheckboxItem GangModMainMenuOneHandCheck;
    UIMenuCheckboxItem GangModMainMenuActiveGangsCheck;

    //Persistent Data
    int CurrentPlayerGangIndex;                     //-1 = none, 0 = families, 1 = ballas, 2 = vagos
    /// <summary>
    /// Refreshed every tick from CurrentPlayerGangIndex by GangMenuHeaderEventHandler, but applied
    /// to GangModMainMenu only once per join, guarded by IsGangModMenusSetup.
    /// </summary>
    string GangMenuHeader;                          //banner texture
    Color GangMenuHeaderColor;

    /// <summary>
    /// The cop, camera and music exist only while the selector scene runs: they are created on
    /// entry in OnKeyDown and removed or stopped by the exit sequence.
    /// </summary>
    Ped GangSelectorCop;
    SoundPlayer GangSelectorMusic = new SoundPlayer();
    Vector3 GangSelectorLocation;
    Blip GangSelectorBlip;
    Camera GangSelectorCam;

    List<Ped> Homies = new List<Ped>();
    int MaxHomies = 8;
    /// <summary>
    /// Passed to RecruitHomie and DismissHomie when the context control is pressed.
    /// </summary>
    Ped Target;

    List<Ped> Backup = new List<Ped>();
    Ped Backup1;
    Ped Backup2;

    /// <summary>
    /// OnKeyDown reads these flags and tests each one in its own if, so when several are true
    /// together one context press triggers every matching action.
    /// </summary>
    bool CanTalkDead;
    bool CanTalkDeadHomie;
    bool CanInsultCop;
    /// <summary>
    /// OnKeyDown only sets DoGreet and DoConversate to true; it does not run the greeting or
    /// conversation itself.
    /// </summary>
    bool IsGreeting; bool CanGreet; bool DoGreet;
    bool IsConversate; bool CanConversate; bool DoConversate;
    bool CanRecruitHomie;
    bool CanDismissHomie;
    /// <summary>
    /// Recomputed every tick by GangSelectorLocationEventHandler from the player's distance to the
    /// spot and from IsPlayerInGang.
    /// </summary>
    bool CanUseGangSelector;
    bool CanLeaveGang;

    /// <summary>
    /// True from the end of the entry sequence until the exit sequence; while true, the HUD and
    /// radar are hidden each frame and a spotlight is drawn.
    /// </summary>
    bool IsPlayerUsingGangSelector;
    /// <summary>
    /// Guards RequestGangMod so that it runs only on the first tick.
    /// </summary>
    bool IsGangModLoaded;
    bool IsPlayerInGang;
    bool IsActiveGangs;
    bool IsGangMod;
    /// <summary>
    /// Reset to false when the player leaves a gang, so the banner and colour are applied again
    /// after the next join.
    /// </summary>
    bool IsGangModMenusSetup;

    //Keys
    ScriptSettings IniSettings;
    /// <summary>
    /// Falls back to Keys.J when the ini has no GMInteractionMenu value under Controls.
    /// </summary>
    Keys GangInteractionMenuKey;

    public Main() {
        IniSettings = ScriptSettings.Load("scripts\\GangMod.ini");

        GangInteractionMenuKey = IniSettings.GetValue<Keys>("Controls", "GMInteractionMenu", Keys.J);

        // Must run before the first tick, because GangSelectorLocationEventHandler measures
        // distance to GangSelectorLocation from the first frame.
        InitializeGangSelectorLocation();
        InitializeGangSelectorMenus();
        InitializeGangModMenus();

        Tick += OnTick;
        KeyDown += OnKeyDown;
        // A 1 ms interval makes OnTick run as often as the script host allows, which per-frame
        // drawing such as markers, help text and HUD hiding needs.
        Interval = 1;
    }

    void OnTick(object sender, EventArgs e) {
        // Menus are processed before the handlers, so IsAnyMenuOpen reflects this frame's menu
        // state when the exit check reads it.
        MenuPool.ProcessMenus();

        GangSelectorLocationEventHandler();
        GangMenuHeaderEventHandler();
        GangRelationshipsHandler();
        RecruitHomiesEventHandler();
        BackupEventHandler();
        InteractionEventHandler();
    }

    void OnKeyDown(object sender, KeyEventArgs e) {
        // Entry requires being inside the prompt radius, not already in the scene, and no menu
        // open. Script.Wait pauses this script, so the fade finishes before the player is moved.
        if(Game.IsControlJustPressed(2, GTA.Control.Context) && CanUseGangSelector == true && IsPlayerUsingGangSelector == false && !MenuPool.IsAnyMenuOpen()) {
            Game.PlaySound("DOOR_BUZZ", "MP_PLAYER_APARTMENT");

            // The player is unarmed before the "busted" animation plays.
            Function.Call(Hash.SET_CURRENT_PED_WEAPON, Game.Player.Character, Function.Call<int>(Hash.GET_HASH_KEY,"WEAPON_UNARMED"), true);
            Game.FadeScreenOut(500);
            Script.Wait(1000);

            // The clock is set to midnight for the scene.
            Function.Call(Hash.SET_CLOCK_TIME, 0, 0, 0);

            //Player
            Game.Player.Character.Position = new Vector3(120.5574f, -1669.469f, 29.29469f);
            Game.Player.Character.Heading = 326.1687f;

            //Cop
            GangSelectorCop = World.CreatePed(PedHash.Cop01SMY, new Vector3(120f, -1668.021f, 29.29167f));
            GangSelectorCop.Heading = 189.8312f;
            GangSelectorCop.Weapons.Give(WeaponHash.Pistol, 9999, true, true);
            // A duration of -1 keeps the cop aiming with no timeout; the task ends when the cop is
            // deleted in the exit sequence.
            GangSelectorCop.Task.AimAt(Game.Player.Character, -1);

            //Camera
            var cam_position = new Vector3();
            var cam_rotation = new Vector3();
            // Only the pitch is set, tilting the camera downward; the 60 passed next is the field
            // of view.
            cam_rotation.X = -30.0f;

            cam_position.X = 121.6286f;
            cam_position.Y = -1667.814f;
            cam_position.Z = 29.30144f;

            GangSelectorCam = World.CreateCamera(cam_position, cam_rotation, 60);
            GangSelectorCam.PointAt(Game.Player.Character);
            GangSelectorCam.Shake(CameraShake.Drunk, 0.5f);

            // Switches the view to the scene camera; the exit sequence restores it by setting
            // RenderingCamera to null.
            World.RenderingCamera = GangSelectorCam;
            // Making the menu visible here keeps IsAnyMenuOpen true. Without it, the exit check
            // would fire on the next tick once IsPlayerUsingGangSelector is set.
            GangSelectorMainMenu.Visible = true;

            // Uses the "busted" dictionary requested in RequestGangMod; the -1 duration keeps the
            // pose until ClearAllImmediately in the exit sequence.
            Function.Call(Hash.TASK_PLAY_ANIM, Game.Player.Character, "busted", "idle_a", 8.0f, -4.0f, -1, 9, 0.0f, false, false, false);

            Script.Wait(1000);
            Game.FadeScreenIn(500);

            PlayGangSelectorTheme();

            // Set last, so per-tick scene code starts only after the fade-in and music.
            IsPlayerUsingGangSelector = true;
        }

        // Leaving clears the gang state and sets CanUseGangSelector so the selector can be used
        // again. Clearing IsGangModMenusSetup lets the banner be applied again on the next join.
        if(Game.IsControlJustPressed(2, GTA.Control.Context) && CanLeaveGang == true && IsPlayerInGang == true) {
            GTA.UI.Notify("You are no longer affiliated with a gang.");

            ResetGangMenu();

            CurrentPlayerGangIndex = -1;
            CanUseGangSelector = true;
            IsPlayerInGang = false;
            IsGangMod = false;
            IsGangModMenusSetup = false;
        }

        // Unlike the other checks, this one tests the raw key code from the ini rather than a game
        // control, and it works only while IsGangMod is true.
        if(e.KeyCode == GangInteractionMenuKey && IsGangMod == true) {
            GangModMainMenu.Visible = true;
        }

        if(Game.IsControlJustPressed(2, GTA.Control.Context) && CanRecruitHomie == true) {
            RecruitHomie(Target);
        }

        if(Game.IsControlJustPressed(2, GTA.Control.Context) && CanDismissHomie == true) {
            DismissHomie(Target);
        }

        // Greeting is offered only while the player holds no weapon.
        if(Game.IsControlJustPressed(2, GTA.Control.Context) && CanGreet == true && Game.Player.Character.Weapons.Current.Hash.Equals(WeaponHash.Unarmed)) {
            DoGreet = true;
        }

        if(Game.IsControlJustPressed(2, GTA.Control.Context) && CanInsultCop == true) {
            PlayDialogue(Game.Player.Character, "SHOUT_THREATEN_COP");
        }

        if(Game.IsControlJustPressed(2, GTA.Control.Context) && CanConversate == true) {
            DoConversate = true;
        }

        if(Game.IsControlJustPressed(2, GTA.Control.Context) && CanTalkDead == true) {
            PlayDialogue(Game.Player.Character, "SUSPECT_KILLED");
        }

        if(Game.IsControlJustPressed(2, GTA.Control.Context) && CanTalkDeadHomie == true) {
            PlayDialogue(Game.Player.Character, "BUDDY_DOWN");
        }
    }

    /// <summary>
    /// Requests the animation dictionaries and the nine gang ped models, giving each model request
    /// a 500 ms timeout. IsGangModLoaded is set after the calls whether or not every request
    /// completed.
    /// </summary>
    void RequestGangMod() {
        Function.Call(Hash.REQUEST_ANIM_DICT, "busted");
        Function.Call(Hash.REQUEST_ANIM_DICT, "reaction@intimidation@1h");

        Model FamilyM1 = "g_m_y_famfor_01"; FamilyM1.Request(500);
        Model FamilyM2 = "g_m_y_famca_01"; FamilyM2.Request(500);
        Model FamilyM3 = "g_m_y_famdnf_01"; FamilyM3.Request(500);
        Model BallasM1 = "g_m_y_ballaeast_01"; BallasM1.Request(500);
        Model BallasM2 = "g_m_y_ballaorig_01"; BallasM2.Request(500);
        Model BallasM3 = "g_m_y_ballasout_01"; BallasM3.Request(500);
        Model VagosM1 = "g_m_y_mexgoon_01"; VagosM1.Request(500);
        Model VagosM2 = "g_m_y_mexgoon_02"; VagosM2.Request(500);
        Model VagosM3 = "g_m_y_mexgoon_03"; VagosM3.Request(500);

        IsGangModLoaded = true;
    }

    /// <summary>
    /// The looping wav keeps playing until GangSelectorMusic.Stop in the exit sequence; each call
    /// replaces the field with a new SoundPlayer.
    /// </summary>
    void PlayGangSelectorTheme() {
        var rnd_gs = GetRandomIntInRange(0, 0);
        switch(rnd_gs) {
            case 0:
                GangSelectorMusic = new System.Media.SoundPlayer(@"scripts/GangMod/Sound/soyouwannabeagangster.wav");
                GangSelectorMusic.PlayLooping();
                break;
        }
    }
    /// <summary>
    /// Runs every tick. An index of -1 or any other value outside 0–2 leaves the previous path and
    /// colour unchanged.
    /// </summary>
    void GangMenuHeaderEventHandler() {
        if(CurrentPlayerGangIndex == 0) {
            //Change banner to Grove Street Families
            GangMenuHeader = @"scripts\GangMod\Textures\ui_gang_families.png";
            GangMenuHeaderColor = Color.FromArgb(255, 173, 237, 173);
        }
        if(CurrentPlayerGangIndex == 1) {
            //Change banner to Ballas
            GangMenuHeader = @"scripts\GangMod\Textures\ui_gang_ballas.png";
            GangMenuHeaderColor = Color.FromArgb(255, 187, 145, 255);
        }
        if(CurrentPlayerGangIndex == 2) {
            //Change banner to Vagos
            GangMenuHeader = @"scripts\GangMod\Textures\ui_gang_vagos.png";
            GangMenuHeaderColor = Color.FromArgb(255, 254, 245, 150);
        }
    }
    void GangSelectorLocationEventHandler() {
        // For example, at a distance of 1.4 the join or leave prompt shows and its flag is set; at
        // 1.6 both flags are cleared.
        var dist = World.GetDistance(Game.Player.Character.Position, GangSelectorLocation);

        // A marker is drawn for one frame only, so it is redrawn every tick.
        World.DrawMarker(MarkerType.VerticalCylinder, GangSelectorLocation, Vector3.Zero, Vector3.Zero, new Vector3(0.5f,0.5f,0.5f), Color.Yellow);

        if(IsGangModLoaded == false) {
            RequestGangMod();
        }

        if(IsPlayerInGang == false) {
            if(dist <= 1.5f) {
                DisplayHelpTextThisFrame("Press ~INPUT_CONTEXT~ to enter the Gang Selector and join a gang.");
                CanUseGangSelector = true;
            }
            if(dist > 1.5f) {
                CanUseGangSelector = false;
            }
        }
        if(IsPlayerInGang == true) {
            if(dist <= 1.5f) {
                DisplayHelpTextThisFrame("Press ~INPUT_CONTEXT~ to leave your gang.");
                CanUseGangSelector = false;
                CanLeaveGang = true;
            }
            if(dist > 1.5f) {
                CanUseGangSelector = false;
                CanLeaveGang = false;
            }
        }

        // HIDE_HUD_AND_RADAR_THIS_FRAME lasts one frame, so it must be called each tick while the
        // scene runs.
        if(IsPlayerUsingGangSelector == true) {
            Function.Call(Hash.HIDE_HUD_AND_RADAR_THIS_FRAME);

            World.DrawSpotLight(new Vector3(119.6286f, -1658.814f, 29.30144f), new Vector3(120.5574f, -1669.469f, 29.29469f), Color.White, 15f, 5f, 5f, 7f, 0f);
        }

        // The exit sequence reverses the entry steps: it fades out, deletes the cop, clears the
        // player's animation, moves the player, drops the scene camera, fades in and stops the
        // music.
        if(MenuPool.IsAnyMenuOpen() == false && IsPlayerUsingGangSelector == true) {
            Game.FadeScreenOut(500);
            Script.Wait(1000);

            GangSelectorCop.Delete();

            Game.Player.Character.Task.ClearAllImmediately();

            // The exit point is about 2.55 units horizontally from the spot, which is beyond the
            // 1.5 prompt radius, so the join prompt does not show again right away.
            Game.Player.Character.Position = new Vector3(117.7951f, -1687.924f, 29.36546f);
            Game.Player.Character.Heading = 228.6909f;

            World.DestroyAllCameras();
            World.RenderingCamera = null;

            Script.Wait(500);
            Game.FadeScreenIn(500);

            GangSelectorMusic.Stop();

            IsPlayerUsingGangSelector = false;
            IsGangMod = false;
        }

        // Applies the gang's banner texture and subtitle colour once, the first time a menu is
        // open after IsGangMod becomes true.
        if(MenuPool.IsAnyMenuOpen() == true && IsGangMod == true && IsGangModMenusSetup == false) {
            GangModMainMenu.SetBannerType(GangMenuHeader);
            GangModMainMenu.Subtitle.Color = GangMenuHeaderColor;

            IsGangModMenusSetup = true;
        }
    }

    void InitializeGangModMenus() {
        //Main Menu
        GangModMainMenu = new UIMenu("", "GANGMOD INTERACTION MENU", new Point(0, 0));
        MenuPool.Add(GangModMainMenu);
        GangModMainMenu.ResetCursorOnOpen = true;

        List<dynamic> GangModMainMenuActionsList = new List<dynamic> { "None", "Smoke", "Drink Beer", "Pull Out Strap", "Put Away Strap" };

        GangModMainMenu.AddItem(GangModMainMenuActionsListItem = new UIMenuListItem("Action", GangModMainMenuActionsList, 0, "Play an animation."));
        GangModMainMenu.AddItem(new UIMenuItem("Request Backup", "Still working on backup system. (BETA)"));
        GangModMainMenu.AddItem(GangModMainMenuOneHandCheck = new UIMenuCheckboxItem("Gangster Aim", false, "Aim the default pistol one handed gangsta style."));
        GangModMainMenu.AddItem(GangModMainMenuActiveGangsCheck = new UIMenuCheckboxItem("Active Gangs", false, "Ambient Gang NPCs will attack each other on-sight."));

        // Index 1 is the "Request Backup" item, because the action list item sits at index 0;
        // other indices do nothing here.
        GangModMainMenu.OnItemSelect += (sender, item, index) => {
            switch(index) {
                case 1:
                    RequestBackup();
                    break;
            }
        };

        // The list index follows the order of GangModMainMenuActionsList: 0 clears tasks, 1
        // smokes, 2 drinks, 3 draws the pistol and 4 holsters it. Each case closes all menus first
        // so the animation is visible.
        GangModMainMenuActionsListItem.Activated += (sender, selecteditem) => {
            UIMenuListItem item = (UIMenuListItem)selecteditem;

            switch(item.Index) {
                case 0:
                    MenuPool.CloseAllMenus();
                    Game.Player.Character.Task.ClearAll();
                    break;
                case 1:
                    MenuPool.CloseAllMenus();
                    Function.Call(Hash.TASK_START_SCENARIO_IN_PLACE, Game.Player.Character, "WORLD_HUMAN_SMOKING", 0, true);
                    break;
                case 2:
                    MenuPool.CloseAllMenus();
                    Function.Call(Hash.TASK_START_SCENARIO_IN_PLACE, Game.Player.Character, "WORLD_HUMAN_DRINKING", 0, true);
                    break;
                case 3:
                    MenuPool.CloseAllMenus();

                    // Starts from empty hands so the intro animation plays before the pistol
                    // appears.
                    Game.Player.Character.Weapons.Give(WeaponHash.Unarmed, 9999, true, true);

                    Function.Call(Hash.TASK_PLAY_ANIM, Game.Player.Character, "reaction@intimidation@1h", "intro", 8.0f, -4.0f, 2500, 48, 0.0f, false, false, false);

                    // The draw line is spoken only when the random value is 1.
                    var rnd_o = GetRandomIntInRange(1, 2);
                    if(rnd_o == 1) {
                        PlayDialogue(Game.Player.Character, "DRAW_GUN");
                    }

                    // The pistol is equipped 1500 ms into the 2500 ms intro animation, partway
                    // through the draw motion.
                    Script.Wait(1500);

                    Game.Player.Character.Weapons.Give(WeaponHash.Pistol, 0, true, false);
                    break;
                case 4:
                    MenuPool.CloseAllMenus();

                    Game.Player.Character.Weapons.Give(WeaponHash.Pistol, 0, true, true);

                    Function.Call(Hash.TASK_PLAY_ANIM, Game.Player.Character, "reaction@intimidation@1h", "outro", 8.0f, -4.0f, 2500, 48, 0.0f, false, false, false);

                    // Like the draw, the switch to empty hands comes 1500 ms into the 2500 ms
                    // outro animation.
                    Script.Wait(1500);

                    Game.Player.Character.Weapons.Give(WeaponHash.Unarmed, 9999, true, false);
                    break;
            }
        };

        GangModMainMenu.OnCheckboxChange += (sender, checkbox, Checked) => {
            // "Active Gangs" only toggles IsActiveGangs. "Gangster Aim" switches the player's
            // weapon animation override between the "Gang1H" and "default" sets.
            if(sender == GangModMainMenu) {
                if(checkbox == GangModMainMenuActiveGangsCheck) {
                    if(Checked) {
                        IsActiveGangs = true;
                    } else {
                        IsActiveGangs = false;
                    }
                }
                if(checkbox == GangModMainMenuOneHandCheck) {
                    if(Checked) {
                        Function.Call(Hash.SET_WEAPON_ANIMATION_OVERRIDE, Game.Player.Character, Function.Call<int>(Hash.GET_HASH_KEY, "Gang1H"));
                    } else {
                        Function.Call(Hash.SET_WEAPON_ANIMATION_OVERRIDE, Game.Player.Character, Function.Call<int>(Hash.GET_HASH_KEY, "default"));
                    }
                }
            }
        };

        // Called after all items are added so the menu's selection index matches the finished item
        // list.
        GangModMainMenu.RefreshIndex();
    }

    void InitializeGangSelectorLocation() {
        // The start height is above the ground; GetGroundHeight finds the ground level at that X
        // and Y so the marker and blip sit on the ground.
        Vector3 Temp = new Vector3(116.1143f, -1686.008f, 33.49124f);
        float GroundHeight = World.GetGroundHeight(Temp);

        GangSelectorLocation = new Vector3(Temp.X, Temp.Y, GroundHeight);
        GangSelectorBlip = World.CreateBlip(GangSelectorLocation);

        GangSelectorBlip.IsShortRange = true;
        GangSelectorBlip.Sprite = BlipSprite.Weed;
        // The BEGIN, ADD and END text commands must run in this order to give the blip its "Gang
        // Selector" name.
        Function.Call(Hash.BEGIN_TEXT_COMMAND_SET_BLIP_NAME, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, "Gang Selector");
        Function.Call(Hash.END_TEXT_COMMAND_SET_BLIP_NAME, GangSelectorBlip);
    }
}
