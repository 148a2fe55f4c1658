/*
 * Checks the gang interaction menu through Session: each test starts Main, joins the Families,
 * then feeds keys a frame at a time and asserts on shown text, the player, spawned peds and
 * vehicles, or relationship groups. The two key tests run inside FromFolder, so Main reads a
 * GangMod.ini, or none, from a temporary working directory. Menu entries are reached by position,
 * so the key sequences depend on the menu's item order.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Native;
using Xunit;
using static Session;

public class InteractionMenuTests
{
    /// <summary>Runs the test from a folder with the script's sound and this settings file, or none.</summary>
    static void FromFolder(string settings, Action test)
    {
        // Saved so the finally block can restore it, because CurrentDirectory is process-wide and
        // every later test relies on it.
        var home = Environment.CurrentDirectory;
        var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        var sound = Path.Combine("scripts", "GangMod", "Sound", "soyouwannabeagangster.wav");
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, sound)));
        // Copied before the directory switch, since the source path is relative and resolves
        // against the original working directory.
        File.Copy(sound, Path.Combine(folder, sound));
        // The scripts folder already exists because CreateDirectory built the whole Sound path.
        // With null settings no ini is written, which is how the default-key test gets J.
        if (settings != null) File.WriteAllText(Path.Combine(folder, "scripts", "GangMod.ini"), settings);
        try
        {
            Environment.CurrentDirectory = folder;
            test();
        }
        finally
        {
            // Restored before the delete, so the folder is no longer the working directory when it
            // is removed along with the copied sound and ini.
            Environment.CurrentDirectory = home;
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void Key_FromTheSettingsFileOpensTheMenuOnlyInAGang() => FromFolder("[Controls]\nGMInteractionMenu=K\n", () =>
    {
        Start();
        // Before joining a gang the configured key opens nothing.
        Press(Keys.K);
        Assert.DoesNotContain("Menu:", Shown());
        JoinFamilies();
        // Discards the joining output so the next assertion sees only what J produced.
        Shown();

        // The settings file replaced the default J, so J opens nothing here.
        Press(Keys.J);
        Assert.DoesNotContain("Menu:", Shown());
        Press(Keys.K);
        // The banner is reported missing because the temporary folder holds only the sound, not
        // the textures.
        Assert.Contains("Menu: GANGMOD INTERACTION MENU, banner missing: scripts\\GangMod\\Textures\\ui_gang_families.png, subtitle colour #ADEDAD", Shown());
    });

    [Fact]
    public void Key_DefaultsToJWithoutASettingsFile() => FromFolder(null, () =>
    {
        Start();
        JoinFamilies();
        Shown();
        Press(Keys.J);
        Assert.Contains("Menu: GANGMOD INTERACTION MENU", Shown());
    });

    [Fact]
    public void Actions_StartScenariosAndDrawOrHolsterThePistol()
    {
        Start();
        JoinFamilies();

        // The scenario list keeps its position between openings: one Right gives smoking, and the
        // next Right, from there, gives drinking.
        Press(Keys.J, Keys.Right, Keys.Return);
        Assert.Equal("WORLD_HUMAN_SMOKING", Character.Scenario);
        Press(Keys.J, Keys.Right, Keys.Return);
        Assert.Equal("WORLD_HUMAN_DRINKING", Character.Scenario);
        Press(Keys.J, Keys.Left, Keys.Left, Keys.Return);
        Assert.Null(Character.Scenario);
        // Two Lefts from the clearing entry land on the pistol draw, so the list wraps; one Right
        // from there holsters it.
        Press(Keys.J, Keys.Left, Keys.Left, Keys.Return);
        Assert.Equal("reaction@intimidation@1h intro", Character.Anim);
        Assert.Equal(WeaponHash.Pistol, Character.Weapons.Current.Hash);
        Press(Keys.J, Keys.Right, Keys.Return);
        Assert.Equal("reaction@intimidation@1h outro", Character.Anim);
        Assert.Equal(WeaponHash.Unarmed, Character.Weapons.Current.Hash);
    }

    [Fact]
    public void Backup_ArrivesArmedAndIsDroppedWhenDeadOrWhenThePlayerDies()
    {
        Start();
        JoinFamilies();

        // Down reaches the second entry, the backup call; Return is pressed twice.
        Press(Keys.J, Keys.Down, Keys.Return, Keys.Return);

        // Every vehicle in the world must be an emperor, so the backup is the only source of cars
        // here.
        Assert.All(World.Entities.OfType<Vehicle>(), car => Assert.Equal("emperor", car.Model.ToString()));
        var crew = World.Entities.OfType<Ped>().Where(p => p.CurrentVehicle != null).ToList();
        Assert.InRange(crew.Count, 2, 4);
        Assert.All(crew, p => Assert.Equal(Group("AMBIENT_GANG_FAMILY"), p.RelationshipGroup));
        Assert.All(crew, p => Assert.Contains(p.Model.ToString(), new[] { "g_m_y_famca_01", "g_m_y_famdnf_01", "g_m_y_famfor_01" }));
        Assert.All(crew, p => Assert.True(p.CurrentBlip.IsFriendly));
        Assert.All(crew, p => Assert.StartsWith(p.Seat == VehicleSeat.Driver ? "drive" : "fight hated targets", p.Activity));
        Assert.Contains("Menu: GANGMOD", Shown());

        Host.Kill(crew[0]);
        // An empty frame lets Main notice the death and drop that member's blip.
        Press(Keys.None);
        Assert.False(crew[0].CurrentBlip.Exists());
        Host.Kill(Character);
        Press(Keys.None);
        // crew[0] is skipped because it was already dropped.
        Assert.All(crew.Skip(1), p => Assert.Equal("flee from player", p.Activity));
        Assert.All(crew.Skip(1), p => Assert.False(p.CurrentBlip.Exists()));
    }

    [Fact]
    public void GangsterAim_SetsAndClearsTheWeaponAnimationOverride()
    {
        Start();
        JoinFamilies();

        // The third entry toggles the gangster aim. The menu stays open, so the next Return
        // toggles it back without J.
        Press(Keys.J, Keys.Down, Keys.Down, Keys.Return);
        Assert.Equal(Group("Gang1H"), Character.WeaponAnimation);
        Press(Keys.Return);
        Assert.Equal(Group("default"), Character.WeaponAnimation);
    }

    [Fact]
    public void ActiveGangs_MakesTheGangsHateEachOtherUntilCleared()
    {
        Start();
        JoinFamilies();

        // The fourth entry toggles gang wars, and the player's own Families are drawn in as well
        // as the two rivals.
        Press(Keys.J, Keys.Down, Keys.Down, Keys.Down, Keys.Return, Keys.None);
        Assert.Equal(Relationship.Hate, RelationshipOf("AMBIENT_GANG_MEXICAN", "AMBIENT_GANG_BALLAS"));
        Assert.Equal(Relationship.Hate, RelationshipOf("AMBIENT_GANG_FAMILY", "AMBIENT_GANG_MEXICAN"));
        Press(Keys.Return, Keys.None);
        Assert.Equal(Relationship.Neutral, RelationshipOf("AMBIENT_GANG_MEXICAN", "AMBIENT_GANG_BALLAS"));
    }
}
