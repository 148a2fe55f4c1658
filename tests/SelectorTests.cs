/*
 * Covers the gang selector: the blip and marker placed at load, entering at the marker to stage a
 * scene with a camera and an armed ped, choosing a gang and set, dressing the player, joining,
 * backing out and leaving a gang. Each test starts Main through Session, moves the player with
 * Host.Goto and presses keys a frame at a time. Arriving at the marker is followed by an empty
 * frame, on which the help prompt appears, before E is pressed.
 */
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using Xunit;
using static Session;

public class SelectorTests
{
    [Fact]
    public void Load_PlacesTheSelectorBlipOnTheGroundAndLoadsTheGangOnce()
    {
        Start();

        // Single also proves exactly one blip exists after load.
        var blip = World.Blips.Single();
        Assert.Equal("Gang Selector", blip.Name);
        Assert.Equal(BlipSprite.Weed, blip.Sprite);
        Assert.True(blip.IsShortRange);
        // The blip's height must equal the ground height at its own position, so it sits on the
        // ground.
        Assert.Equal(World.GetGroundHeight(blip.Position), blip.Position.Z);
        Assert.Contains(World.Markers, m => m.StartsWith("VerticalCylinder"));
        // The model and animation dictionary are loaded at start, before any menu uses them.
        Assert.Contains(new Model("g_m_y_mexgoon_03").Hash, World.LoadedModels);
        Assert.Contains("reaction@intimidation@1h", World.AnimDicts);
    }

    [Fact]
    public void Enter_AtTheMarkerSetsTheSceneAndOpensChooseGang()
    {
        Start();
        Host.Goto(116.1f, -1686.0f);
        Press(Keys.None);
        Assert.Contains("Help: Press ~INPUT_CONTEXT~ to enter the Gang Selector and join a gang.", Shown());

        Press(Keys.E);

        var shown = Shown();
        Assert.Contains("Sound: DOOR_BUZZ (MP_PLAYER_APARTMENT)", shown);
        Assert.Contains("Screen fades out", shown);
        Assert.Contains("Menu: CHOOSE GANG", shown);
        // Entering sets the game clock to zero.
        Assert.Equal(System.TimeSpan.Zero, World.Clock);
        // Precision 3 compares to three decimal places.
        Assert.Equal(120.5574f, Character.Position.X, 3);
        // Single makes the staged armed ped the only one within 5 units.
        var cop = World.GetNearbyPeds(Character, 5f).Single();
        Assert.Equal("aim at player", cop.Activity);
        Assert.Equal(WeaponHash.Pistol, cop.Weapons.Current.Hash);
        Assert.Equal("Drunk 0.5", World.RenderingCamera.Shaking);
        Assert.Equal(Character, World.RenderingCamera.Target);
        Assert.Equal("busted idle_a", Character.Anim);
    }

    [Fact]
    public void Enter_AwayFromTheMarkerDoesNothing()
    {
        Start();
        // Two units further along Y than the marker spot is already out of range, so neither the
        // prompt nor E does anything.
        Host.Goto(116.1f, -1688.0f);
        Press(Keys.None, Keys.E);

        Assert.DoesNotContain("Help:", Shown());
        Assert.Null(World.RenderingCamera);
    }

    [Fact]
    public void ChooseGang_SwapsToEachSetsModelAsTheHighlightMoves()
    {
        Start();
        EnterSelector();

        // Down twice then Return opens the third gang's set list. The model follows the highlight,
        // running _01, _03, _02 and back to _01, so the list returns to its start.
        Press(Keys.Down, Keys.Down, Keys.Return);
        Assert.Equal(new Model("g_m_y_mexgoon_01"), Character.Model);
        Press(Keys.Down);
        Assert.Equal(new Model("g_m_y_mexgoon_03"), Character.Model);
        Press(Keys.Down);
        Assert.Equal(new Model("g_m_y_mexgoon_02"), Character.Model);
        Press(Keys.Down);
        Assert.Equal(new Model("g_m_y_mexgoon_01"), Character.Model);
    }

    [Fact]
    public void Appearance_ListsDressThePlayerAndBackingOutUndoesIt()
    {
        Start();
        EnterSelector();
        // Return twice opens the appearance lists for the first gang's first set; two Rights
        // change component 0's second value to 2 while its first stays 0.
        Press(Keys.Return, Keys.Return, Keys.Right, Keys.Right);
        Assert.Equal(new[] { 0, 2 }, new[] { Character.Components[0, 0], Character.Components[0, 1] });
        Press(Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.Left);
        Assert.Equal((1, 2), Character.Props[0]);

        // Back undoes every list change: the component returns to 0 and the prop is removed.
        Press(Keys.Back);
        Assert.Equal(0, Character.Components[0, 1]);
        Assert.Empty(Character.Props);
        Shown();
        // Reopening shows the lists back at their first entries.
        Press(Keys.Return);
        var menu = Shown();
        Assert.Contains("> Head  < 1 >", menu);
        Assert.Contains("Hat  < None >", menu);
    }

    [Fact]
    public void Join_NamesTheGangArmsThePlayerAndSetsRelationships()
    {
        Start();
        JoinFamilies();

        var shown = Shown();
        Assert.Contains("You are currently in the ~g~Families~s~ gang.", shown);
        Assert.Contains("Notification: ~p~Ballas ~s~and~s~ ~y~Vagos~s~ will attack you on sight.", shown);
        Assert.Equal(new Model("g_m_y_famca_01"), Character.Model);
        // The second head picked in JoinFamilies reads as value 1.
        Assert.Equal(1, Character.Components[0, 1]);
        Assert.Contains(WeaponHash.Pistol, Character.Weapons.Owned);
        // The pistol is given but not held.
        Assert.Equal(WeaponHash.Unarmed, Character.Weapons.Current.Hash);
        // Companion is set in both directions with the Families, and both rival gangs hate the
        // player.
        Assert.Equal(Relationship.Companion, RelationshipOf("PLAYER", "AMBIENT_GANG_FAMILY"));
        Assert.Equal(Relationship.Companion, RelationshipOf("AMBIENT_GANG_FAMILY", "PLAYER"));
        Assert.Equal(Relationship.Hate, RelationshipOf("AMBIENT_GANG_BALLAS", "PLAYER"));
        Assert.Equal(Relationship.Hate, RelationshipOf("PLAYER", "AMBIENT_GANG_MEXICAN"));

        var ped = Host.SpawnPed("g_m_y_famfor_01", "AMBIENT_GANG_FAMILY");
        ped.Weapons.Give(WeaponHash.Pistol, 10, true, true);
        // A Families member armed and fighting the player is disarmed and sent wandering after one
        // frame, so the player's own gang stands down.
        Host.Fight(ped);
        Press(Keys.None);
        Assert.Equal(WeaponHash.Unarmed, ped.Weapons.Current.Hash);
        Assert.Equal("wander around", ped.Activity);
    }

    [Fact]
    public void BackOut_TearsTheSceneDown()
    {
        Start();
        EnterSelector();

        Press(Keys.Back);

        // Backing out moves the player to a fixed position, compared through ToString at its
        // printed precision.
        Assert.Equal(new Vector3(117.7951f, -1687.924f, 29.36546f).ToString(), Character.Position.ToString());
        // No staged ped remains within 50 units, and every scripted camera is destroyed, not only
        // switched off.
        Assert.Empty(World.GetNearbyPeds(Character, 50f));
        Assert.Empty(World.Cameras);
        Assert.Null(World.RenderingCamera);
    }

    [Fact]
    public void Leave_AtTheMarkerEndsTheGangAndItsWars()
    {
        Start();
        JoinFamilies();
        // Switches Active Gangs on, then Back closes the menu before walking to the marker.
        Press(Keys.J, Keys.Down, Keys.Down, Keys.Down, Keys.Return, Keys.Back);
        Host.Goto(116.1f, -1686.0f);
        Press(Keys.None);
        // Being in a gang turns the marker's prompt from joining into leaving.
        Assert.Contains("Help: Press ~INPUT_CONTEXT~ to leave your gang.", Shown());

        Press(Keys.E, Keys.None);

        Assert.Contains("Notification: You are no longer affiliated with a gang.", Shown());
        Assert.Equal(Relationship.Neutral, RelationshipOf("PLAYER", "AMBIENT_GANG_BALLAS"));
        Assert.Equal(Relationship.Neutral, RelationshipOf("AMBIENT_GANG_FAMILY", "PLAYER"));
        // Leaving also ends the war started above between the Families and the Ballas.
        Assert.Equal(Relationship.Neutral, RelationshipOf("AMBIENT_GANG_FAMILY", "AMBIENT_GANG_BALLAS"));
        Press(Keys.J);
        Assert.DoesNotContain("Menu:", Shown());
        JoinFamilies();
        Shown();
        Press(Keys.J);
        // After rejoining, Active Gangs shows unchecked, so leaving reset the toggle.
        Assert.Contains("Active Gangs  [ ]", Shown());
    }
}
