using System.IO;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Native;
using Xunit;

// The stand-in world is one per process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives Main as the host does, a frame a key, and keeps what the game showed.</summary>
static class Session
{
    static StringWriter shown;

    public static Ped Character => Game.Player.Character;

    public static void Start()
    {
        shown = new StringWriter();
        Host.Out = shown;
        Host.Start<Main>();
        Host.Frame();
    }

    public static void Press(params Keys[] keys)
    {
        foreach (var key in keys) Host.Frame(key);
    }

    /// <summary>What the game showed since the last call.</summary>
    public static string Shown()
    {
        var text = shown.ToString();
        shown.GetStringBuilder().Clear();
        return text;
    }

    public static void EnterSelector()
    {
        Host.Goto(116.1f, -1686.0f);
        Press(Keys.None, Keys.E);
    }

    /// <summary>Families, Carson Avenue set, the second head, then Select &amp; Continue.</summary>
    public static void JoinFamilies()
    {
        EnterSelector();
        Press(Keys.Return, Keys.Down, Keys.Return, Keys.Right);
        Press(Enumerable.Repeat(Keys.Down, 6).ToArray());
        Press(Keys.Return, Keys.None);
    }

    public static int Group(string name) => Function.Call<int>(Hash.GET_HASH_KEY, name);

    public static Relationship RelationshipOf(string from, string to) => World.GetRelationship(Group(from), Group(to));

    public static Ped Recruit()
    {
        var ped = Host.SpawnPed("g_m_y_famfor_01", "AMBIENT_GANG_FAMILY");
        Host.Aim(ped);
        Press(Keys.None, Keys.E);
        Host.Aim(null);
        return ped;
    }
}
