/*
 * Tests what the player does with peds on the street after joining the Families: recruiting and
 * dismissing homies by aiming, the upkeep Main runs on them, and speech lines triggered with E
 * when someone stands beside the player. Peds are made with Host.SpawnPed, aimed at with Host.Aim
 * and killed with Host.Kill, and most checks follow an empty frame so Main has run once on the new
 * state. Shown() is called to discard earlier output before asserting on what appears next.
 */
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Native;
using Xunit;
using static Session;

public class StreetTests
{
    [Fact]
    public void Recruit_AnAimedAtGangMemberUpToEightHomies()
    {
        Start();
        JoinFamilies();
        var ped = Host.SpawnPed("g_m_y_famfor_01", "AMBIENT_GANG_FAMILY");
        Host.Aim(ped);
        Press(Keys.None);
        Assert.Contains("Help: Press ~INPUT_CONTEXT~ to recruit this ~g~homie.", Shown());
        // An upside-down cone marks the ped being aimed at.
        Assert.Contains(World.Markers, m => m.StartsWith("UpsideDownCone"));

        Press(Keys.E);

        // Recruiting puts the ped in the player's group and relationship group.
        Assert.Equal(World.PlayerGroup, ped.Group);
        Assert.Equal(Character.RelationshipGroup, ped.RelationshipGroup);
        Assert.True(ped.CurrentBlip.IsFriendly);

        // Seven more recruits plus the first make eight, the limit.
        var homies = Enumerable.Range(0, 7).Select(i => Recruit()).Concat(new[] { ped }).ToList();
        // Every homie owns at least one weapon besides Unarmed.
        Assert.All(homies, homie => Assert.Contains(homie.Weapons.Owned, weapon => weapon != WeaponHash.Unarmed));
        var ninth = Host.SpawnPed("g_m_y_famfor_01", "AMBIENT_GANG_FAMILY");
        Host.Aim(ninth);
        Shown();
        Press(Keys.None, Keys.E);
        Assert.Contains("Help: You have reached the maximum amount of homies.", Shown());
        // Group 0 means the ninth was not added.
        Assert.Equal(0, ninth.Group);
    }

    [Fact]
    public void Recruit_OnlyTheLivingOfThePlayersOwnGang()
    {
        Start();
        JoinFamilies();
        var member = Host.SpawnPed("g_m_y_famfor_01", "AMBIENT_GANG_FAMILY");
        var balla = Host.SpawnPed("g_m_y_ballaeast_01", "AMBIENT_GANG_BALLAS");
        var dead = Host.SpawnPed("g_m_y_famfor_01", "AMBIENT_GANG_FAMILY");
        Host.Kill(dead);
        // The aim moves straight from a recruitable member onto the others.
        Host.Aim(member);
        // This frame shows the recruit prompt, which Shown then discards; the loop checks that a
        // rival or a dead member neither joins nor brings up a homie prompt.
        Press(Keys.None);
        Shown();

        foreach (var ped in new[] { balla, dead })
        {
            Host.Aim(ped);
            Press(Keys.None, Keys.E);
            Assert.Equal(0, ped.Group);
        }
        Assert.DoesNotContain("homie", Shown());
    }

    [Fact]
    public void Dismiss_ReturnsTheHomieToItsGang()
    {
        Start();
        JoinFamilies();
        var ped = Recruit();
        Host.Aim(ped);
        Press(Keys.None);
        Assert.Contains("Help: Press ~INPUT_CONTEXT~ to dismiss this ~g~homie.", Shown());

        Press(Keys.E);

        Assert.False(ped.CurrentBlip.Exists());
        Assert.Equal(0, ped.Group);
        // Dismissing restores the Families relationship group in place of the player's.
        Assert.Equal(Group("AMBIENT_GANG_FAMILY"), ped.RelationshipGroup);
    }

    [Fact]
    public void Upkeep_DropsTheDeadStopsFightsAndScattersHomiesWhenThePlayerDies()
    {
        Start();
        JoinFamilies();
        var homies = Enumerable.Range(0, 4).Select(i => Recruit()).ToList();

        Host.Kill(homies[0]);
        Host.Fight(homies[1]);
        // One empty frame is enough for upkeep to stop homie 1 fighting the player and drop the
        // dead homie's blip.
        Press(Keys.None);
        Assert.False(homies[0].CurrentBlip.Exists());
        Assert.False(Function.Call<bool>(Hash.IS_PED_IN_COMBAT, homies[1], Character));

        Host.Kill(Character);
        Press(Keys.None);
        // After the player dies, the living homies leave the group, flee and lose their blips.
        Assert.All(homies.Skip(1), p => Assert.Equal(0, p.Group));
        Assert.All(homies.Skip(1), p => Assert.Equal("flee from player", p.Activity));
        Assert.All(homies.Skip(1), p => Assert.False(p.CurrentBlip.Exists()));
    }

    [Fact]
    public void Greet_ThenChatWhileSmoking()
    {
        Start();
        JoinFamilies();
        // Spawned without aiming, since a greeting only needs the ped beside the player.
        Host.SpawnPed("g_m_y_famfor_01", "AMBIENT_GANG_FAMILY");
        Press(Keys.None);
        Shown();

        Press(Keys.E, Keys.None);
        // \s+ spans the line break between the player's line and the reply.
        Assert.Matches("player says GENERIC_HI\\s+Speech: ped 1 says GENERIC_HI", Shown());

        // Right then Return on the menu's first entry starts smoking, and while smoking the
        // greeting becomes a chat.
        Press(Keys.J, Keys.Right, Keys.Return, Keys.None);
        Shown();
        Press(Keys.E, Keys.None);
        Assert.Matches("player says CHAT_STATE\\s+Speech: ped 1 says CHAT_RESP", Shown());
    }

    [Fact]
    public void Greet_NotWithAGunInHand()
    {
        Start();
        JoinFamilies();
        Host.SpawnPed("g_m_y_famfor_01", "AMBIENT_GANG_FAMILY");
        // Giving the pistol equipped puts it in the player's hand, which blocks the greeting.
        Character.Weapons.Give(WeaponHash.Pistol, 10, true, true);
        Press(Keys.None);
        Shown();

        Press(Keys.E, Keys.None);

        Assert.DoesNotContain("Speech:", Shown());
    }

    /// <summary>
    /// Each row gives who stands beside and whether they are dead, with the expected line: a living
    /// cop draws a threat, a dead rival a kill line, a dead Families member a buddy-down line.
    /// </summary>
    [Theory]
    [InlineData("s_m_y_cop_01", "COP", false, "SHOUT_THREATEN_COP")]
    [InlineData("g_m_y_ballaeast_01", "AMBIENT_GANG_BALLAS", true, "SUSPECT_KILLED")]
    [InlineData("g_m_y_famfor_01", "AMBIENT_GANG_FAMILY", true, "BUDDY_DOWN")]
    public void StreetLines_FitWhoLiesOrStandsBeside(string model, string group, bool dead, string line)
    {
        Start();
        JoinFamilies();
        var ped = Host.SpawnPed(model, group);
        if (dead) Host.Kill(ped);
        Press(Keys.None);
        Shown();

        Press(Keys.E);

        // Trim drops the line ending, so the whole output must be exactly this one speech line.
        Assert.Equal("Speech: player says " + line, Shown().Trim());
        // Walked away, the player has no one beside to talk to.
        Host.Goto(Character.Position.X - 6f, Character.Position.Y);
        Press(Keys.None, Keys.E);
        Assert.Equal("", Shown());
    }
}
