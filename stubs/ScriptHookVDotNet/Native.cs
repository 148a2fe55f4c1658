// Stand-in for the game's script host (see Host.cs): the native calls the script makes, each doing its
// work on the stand-in world.
using System;
using System.Text;

namespace GTA.Native
{
    public class InputArgument
    {
        internal readonly object Value;

        internal InputArgument(object value) { Value = value; }

        public static implicit operator InputArgument(int value) => new InputArgument(value);
        public static implicit operator InputArgument(float value) => new InputArgument(value);
        public static implicit operator InputArgument(bool value) => new InputArgument(value);
        public static implicit operator InputArgument(string value) => new InputArgument(value);
        public static implicit operator InputArgument(Entity value) => new InputArgument(value);
        public static implicit operator InputArgument(Player value) => new InputArgument(value);
        public static implicit operator InputArgument(Blip value) => new InputArgument(value);
    }

    public sealed class OutputArgument : InputArgument
    {
        internal int Result;

        public OutputArgument() : base(null) { }

        /// <summary>The entity of the handle the native wrote; an entity that does not exist for handle 0.</summary>
        public T GetResult<T>() => (T)(object)(World.Find(Result) as Ped ?? new Ped());
    }

    public static class Function
    {
        static readonly StringBuilder text = new StringBuilder();

        public static void Call(Hash hash, params InputArgument[] arguments) => Invoke(hash, arguments);

        public static T Call<T>(Hash hash, params InputArgument[] arguments)
            => (T)Convert.ChangeType(Invoke(hash, arguments), typeof(T));

        static Ped PedOf(object value) => value as Ped ?? (value as Player)?.Character ?? World.Find(value as int? ?? 0) as Ped;

        static object Invoke(Hash hash, InputArgument[] arguments)
        {
            var a = Array.ConvertAll(arguments, argument => argument.Value);
            var ped = a.Length > 0 ? PedOf(a[0]) : null;
            switch (hash)
            {
                case Hash.GET_HASH_KEY: return World.HashOf((string)a[0]);
                case Hash.PLAYER_PED_ID: return Game.Player.Character.Handle;
                case Hash.GET_PLAYER_GROUP: return World.PlayerGroup;
                case Hash.SET_PLAYER_MODEL:
                    ped.Model = new Model((int)a[1]);
                    ped.Props.Clear();
                    Array.Clear(ped.Components, 0, ped.Components.Length);
                    break;
                case Hash.SET_CLOCK_TIME:
                    World.Clock = new TimeSpan((int)a[0], (int)a[1], (int)a[2]);
                    Host.Show($"Clock set to {World.Clock}");
                    break;
                case Hash.HIDE_HUD_AND_RADAR_THIS_FRAME: Host.HudHidden = true; break;
                case Hash.SET_PED_DEFAULT_COMPONENT_VARIATION: Array.Clear(ped.Components, 0, ped.Components.Length); break;
                case Hash.SET_PED_COMPONENT_VARIATION:
                    ped.Components[(int)a[1], 0] = (int)a[2];
                    ped.Components[(int)a[1], 1] = (int)a[3];
                    break;
                case Hash.SET_PED_PROP_INDEX: ped.Props[(int)a[1]] = ((int)a[2], (int)a[3]); break;
                case Hash.CLEAR_PED_PROP: ped.Props.Remove((int)a[1]); break;
                case Hash.CLEAR_ALL_PED_PROPS: ped.Props.Clear(); break;
                case Hash.REQUEST_ANIM_DICT: World.AnimDicts.Add((string)a[0]); break;
                case Hash.TASK_PLAY_ANIM:
                    // An anim plays only from a dictionary that has been loaded, as in the game.
                    if (World.AnimDicts.Contains((string)a[1])) ped.Anim = a[1] + " " + a[2];
                    break;
                case Hash.TASK_START_SCENARIO_IN_PLACE:
                    ped.ClearTasks();
                    ped.Scenario = (string)a[1];
                    break;
                case Hash.IS_PED_USING_ANY_SCENARIO: return ped.Scenario != null;
                case Hash.SET_CURRENT_PED_WEAPON:
                    var weapon = (WeaponHash)(uint)(int)a[1];
                    if (ped.Weapons.Owned.Contains(weapon)) ped.Weapons.InHand = weapon;
                    break;
                case Hash.SET_WEAPON_ANIMATION_OVERRIDE: ped.WeaponAnimation = (int)a[1]; break;
                case Hash.SET_PED_COMBAT_ATTRIBUTES:
                    if ((bool)a[2]) ped.CombatAttributes.Add((int)a[1]); else ped.CombatAttributes.Remove((int)a[1]);
                    break;
                case Hash.IS_PED_IN_COMBAT: return ped.IsAlive && ped.CombatTarget != null && ped.CombatTarget == PedOf(a[1]);
                case Hash.SET_PED_AS_GROUP_MEMBER: ped.Group = (int)a[1]; break;
                case Hash.REMOVE_PED_FROM_GROUP: ped.Group = 0; break;
                case Hash.GET_ENTITY_PLAYER_IS_FREE_AIMING_AT:
                    var target = Game.Player.AimedAt;
                    ((OutputArgument)arguments[1]).Result = Entity.Exists(target) ? target.Handle : 0;
                    return Entity.Exists(target);
                case Hash.SET_AUDIO_FLAG: World.AudioFlags[(string)a[0]] = Convert.ToInt32(a[1]); break;
                case Hash.PLAY_PED_AMBIENT_SPEECH_NATIVE:
                    ped.Speaking = true;
                    Host.Show($"Speech: {Host.Label(ped)} says {a[1]}");
                    break;
                case Hash.IS_ANY_SPEECH_PLAYING: return ped.Speaking;
                case Hash.BEGIN_TEXT_COMMAND_SET_BLIP_NAME:
                case Hash._SET_TEXT_COMPONENT_FORMAT: text.Clear(); break;
                case Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME:
                case Hash._ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME: text.Append((string)a[0]); break;
                case Hash.END_TEXT_COMMAND_SET_BLIP_NAME: ((Blip)a[0]).Name = text.ToString(); break;
                case Hash._DISPLAY_HELP_TEXT_FROM_STRING_LABEL: Host.HelpText = text.ToString(); break;
                // Any native not listed here throws NotImplementedException, where the game would
                // run it.
                default: throw new NotImplementedException(hash.ToString());
            }
            return null;
        }
    }
}
