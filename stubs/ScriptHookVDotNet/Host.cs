// Stand-in for the game and its script host (the ScriptHookVDotNet v2 API), which no registry serves:
// not the real library and no game behind it. It holds only the members the script calls, acting on a
// plain in-memory world (World.cs), and does the host's part: it creates the script, runs its frames and
// shows what the game would show by writing it to Host.Out. A path written with '\' is read as the game
// reads it on its own system.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GTA.Native;

namespace GTA
{
    public abstract class Script
    {
        public event EventHandler Tick;

        public event KeyEventHandler KeyDown;

        public int Interval { get; set; }

        /// <summary>The stand-in has no clock to wait on: the script goes on at once.</summary>
        public static void Wait(int ms) { }

        internal void RaiseKeyDown(Keys key) => KeyDown?.Invoke(this, new KeyEventArgs(key));

        internal void RaiseTick() => Tick?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>A settings file of [sections] and key=value lines.</summary>
    public sealed class ScriptSettings
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static ScriptSettings Load(string filename)
        {
            var settings = new ScriptSettings();
            string section = "";
            var path = Host.FilePath(filename);
            foreach (var raw in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                var line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]")) section = line.Substring(1, line.Length - 2).Trim();
                else if (line.Contains("=") && !line.StartsWith(";"))
                    settings.values[section + "]" + line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return settings;
        }

        public T GetValue<T>(string section, string name, T defaultvalue)
        {
            if (!values.TryGetValue(section + "]" + name, out var value)) return defaultvalue;
            try
            {
                return typeof(T).IsEnum ? (T)Enum.Parse(typeof(T), value, true) : (T)Convert.ChangeType(value, typeof(T));
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException)
            {
                return defaultvalue;
            }
        }
    }

    /// <summary>The host's part: it starts the script, runs each frame, and does what the player does.</summary>
    public static class Host
    {
        static readonly Dictionary<Keys, Control> controls = new Dictionary<Keys, Control>
        {
            [Keys.E] = Control.Context, [Keys.Return] = Control.FrontendAccept, [Keys.Back] = Control.FrontendCancel,
            [Keys.Up] = Control.FrontendUp, [Keys.Down] = Control.FrontendDown, [Keys.Left] = Control.FrontendLeft, [Keys.Right] = Control.FrontendRight,
        };

        static Script script;
        static string shownHelp;
        static bool hudWasHidden;
        static int spawned;

        internal static readonly HashSet<Control> JustPressed = new HashSet<Control>();
        internal static string HelpText;
        internal static bool HudHidden;

        /// <summary>Where what the game shows is written.</summary>
        public static TextWriter Out = Console.Out;

        /// <summary>Raised at the end of each frame, when what was drawn in it reaches the screen.</summary>
        public static event Action Rendering;

        public static string FilePath(string path) => path.Replace('\\', Path.DirectorySeparatorChar);

        internal static void Show(string line) => Out.WriteLine(line);

        /// <summary>Makes a new world and creates the script in it, as the host loads it.</summary>
        public static T Start<T>() where T : Script, new()
        {
            Rendering = null;
            HelpText = shownHelp = null;
            HudHidden = hudWasHidden = false;
            spawned = 0;
            World.Reset();
            var started = new T();
            script = started;
            return started;
        }

        /// <summary>One frame: the key that is down (its control just pressed), then the script's tick.</summary>
        public static void Frame(Keys key = Keys.None)
        {
            JustPressed.Clear();
            if (controls.TryGetValue(key, out var control)) JustPressed.Add(control);
            HelpText = null;
            HudHidden = false;
            World.Markers.Clear();
            if (key != Keys.None) script.RaiseKeyDown(key);
            script.RaiseTick();
            Rendering?.Invoke();
            if (HelpText != shownHelp && HelpText != null) Show("Help: " + HelpText);
            shownHelp = HelpText;
            if (HudHidden != hudWasHidden) Show(HudHidden ? "HUD hidden" : "HUD shown");
            hudWasHidden = HudHidden;
            foreach (var ped in World.Entities.OfType<Ped>()) ped.Speaking = false;
        }

        public static void Goto(float x, float y) => Game.Player.Character.Position = new Math.Vector3(x, y, World.Ground);

        /// <summary>A ped of that model and relationship group appears beside the player, numbered from 1.</summary>
        public static Ped SpawnPed(string model, string group)
        {
            var ped = World.CreatePed(model, Game.Player.Character.Position + new Math.Vector3(1f, 0, 0));
            ped.RelationshipGroup = World.HashOf(group);
            ped.Number = ++spawned;
            Show($"{Label(ped)} ({model}, {group}) appears beside the player");
            return ped;
        }

        public static Ped Spawned(int number) => World.Entities.OfType<Ped>().FirstOrDefault(p => p.Number == number);

        public static void Aim(Ped target) => Game.Player.AimedAt = target;

        public static void Fight(Ped ped) => ped.Task.FightAgainst(Game.Player.Character);

        /// <summary>The ped dies, and death takes it out of its group.</summary>
        public static void Kill(Ped ped)
        {
            ped.Health = 0;
            ped.Group = 0;
        }

        internal static string Label(Entity entity)
        {
            if (entity == Game.Player.Character) return "player";
            if (entity is Ped ped && ped.Number > 0) return "ped " + ped.Number;
            return entity == null ? "nothing" : $"{entity.Model} #{entity.Handle}";
        }

        /// <summary>The player, peds, vehicles, blips, cameras and gang relationships, as text.</summary>
        public static string State()
        {
            var s = new StringBuilder();
            var player = Game.Player.Character;
            s.AppendLine($"player at {player.Position}, model {player.Model}, {World.NameOf(player.RelationshipGroup)}, {(player.IsDead ? "dead" : "alive")}"
                + (Game.Player.IsAiming ? ", aiming at " + Label(Game.Player.AimedAt) : "") + $", clock {World.Clock}");
            s.AppendLine("  components (slot drawable/texture): " + string.Join(", ", Enumerable.Range(0, 12).Select(i => $"{i} {player.Components[i, 0]}/{player.Components[i, 1]}")));
            s.AppendLine("  props (slot drawable/texture): " + (player.Props.Count == 0 ? "none" : string.Join(", ", player.Props.Select(p => $"{p.Key} {p.Value.Drawable}/{p.Value.Texture}"))));
            s.AppendLine($"  weapons: {string.Join(", ", player.Weapons.Owned)}; in hand {player.Weapons.InHand}; weapon anim {(player.WeaponAnimation == 0 ? "none" : World.NameOf(player.WeaponAnimation))}");
            s.AppendLine("  " + Doing(player));
            foreach (var ped in World.Entities.OfType<Ped>().Where(p => p != player))
                s.AppendLine($"{Label(ped)}: {ped.Model}, {World.NameOf(ped.RelationshipGroup)}, {(ped.IsDead ? "dead" : "alive")}, at {ped.Position}, "
                    + Doing(ped) + $", weapons {string.Join(" ", ped.Weapons.Owned)} ({ped.Weapons.InHand} in hand)"
                    + (ped.CurrentBlip.Exists() ? $", blip{(ped.CurrentBlip.IsFriendly ? " friendly" : "")}" : ", no blip")
                    + (ped.CurrentVehicle != null ? $", in {Label(ped.CurrentVehicle)} ({ped.Seat})" : "")
                    + (ped.Group == World.PlayerGroup ? ", in the player's group" : ""));
            foreach (var vehicle in World.Entities.OfType<Vehicle>())
                s.AppendLine($"vehicle {Label(vehicle)} at {vehicle.Position}");
            foreach (var blip in World.Blips)
                s.AppendLine($"blip {(blip.Entity != null ? "on " + Label(blip.Entity) : "at " + blip.Position)}: {blip.Sprite}"
                    + (blip.Name != null ? $" \"{blip.Name}\"" : "") + (blip.IsShortRange ? ", short range" : "") + (blip.IsFriendly ? ", friendly" : ""));
            foreach (var camera in World.Cameras)
                s.AppendLine($"camera at {camera.Position} pointing at {Label(camera.Target)}" + (camera.Shaking != null ? ", shaking " + camera.Shaking : "")
                    + (World.RenderingCamera == camera ? ", rendering" : ""));
            if (World.Markers.Count > 0) s.AppendLine("drawn: " + string.Join("; ", World.Markers));
            var groups = new[] { "PLAYER", "AMBIENT_GANG_FAMILY", "AMBIENT_GANG_BALLAS", "AMBIENT_GANG_MEXICAN" };
            foreach (var from in groups)
                s.AppendLine(from + " -> " + string.Join(", ", groups.Where(to => to != from)
                    .Select(to => $"{to} {World.GetRelationship(World.HashOf(from), World.HashOf(to))}")));
            return s.ToString().TrimEnd();
        }

        static string Doing(Ped ped) => "task " + (ped.Activity ?? "none") + (ped.Scenario != null ? ", scenario " + ped.Scenario : "")
            + (ped.Anim != null ? ", anim " + ped.Anim : "");
    }
}
