// Stand-in for the game's script host (see Host.cs): a plain in-memory world in place of the game. It
// keeps the entities, blips, cameras and relationships that the script makes and changes, so that what
// it did can be seen. The ground is flat and every point on it is street.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GTA.Math;
using GTA.Native;

namespace GTA
{
    public static class World
    {
        internal const float Ground = 29.3f;
        internal const int PlayerGroup = 1;

        internal static readonly List<Entity> Entities = new List<Entity>();
        internal static readonly List<Blip> Blips = new List<Blip>();
        internal static readonly List<Camera> Cameras = new List<Camera>();
        internal static readonly Dictionary<int, string> Names = new Dictionary<int, string>();
        internal static readonly Dictionary<(int, int), Relationship> Relationships = new Dictionary<(int, int), Relationship>();
        internal static readonly HashSet<int> LoadedModels = new HashSet<int>();
        internal static readonly HashSet<string> AnimDicts = new HashSet<string>();
        internal static readonly List<string> Markers = new List<string>();
        internal static readonly Dictionary<string, int> AudioFlags = new Dictionary<string, int>();
        internal static TimeSpan Clock = new TimeSpan(12, 0, 0);
        internal static Player Player;
        internal static int NextHandle;

        internal static void Reset()
        {
            Entities.Clear(); Blips.Clear(); Cameras.Clear(); Relationships.Clear();
            LoadedModels.Clear(); AnimDicts.Clear(); Markers.Clear(); AudioFlags.Clear();
            Clock = new TimeSpan(12, 0, 0);
            RenderingCamera = null;
            NextHandle = 0;
            foreach (var name in new[] { "PLAYER", "COP", "CIVMALE", "player_zero", "s_m_y_cop_01", "emperor", "weapon_unarmed",
                "weapon_pistol", "weapon_microsmg", "weapon_assaultrifle", "g_m_y_famca_01", "g_m_y_famdnf_01", "g_m_y_famfor_01",
                "g_m_y_ballaeast_01", "g_m_y_ballaorig_01", "g_m_y_ballasout_01", "g_m_y_mexgoon_01", "g_m_y_mexgoon_02", "g_m_y_mexgoon_03" })
                HashOf(name);
            var character = new Ped(new Model("player_zero"), new Vector3(130f, -1700f, Ground)) { RelationshipGroup = HashOf("PLAYER") };
            Player = new Player(character);
        }

        /// <summary>The game's one-at-a-time hash of the lower-cased name; the name is kept to print it.</summary>
        internal static int HashOf(string name)
        {
            uint hash = 0;
            foreach (char c in name.ToLowerInvariant())
            {
                hash += c;
                hash += hash << 10;
                hash ^= hash >> 6;
            }
            hash += hash << 3;
            hash ^= hash >> 11;
            hash += hash << 15;
            if (!Names.ContainsKey((int)hash)) Names[(int)hash] = name;
            return (int)hash;
        }

        internal static string NameOf(int hash) => Names.TryGetValue(hash, out var name) ? name : "0x" + hash.ToString("X8");

        internal static Entity Find(int handle) => Entities.FirstOrDefault(e => e.Handle == handle);

        /// <summary>
        /// Any model gives a ped here and the result is never null; the library gives null for a
        /// model that is not a ped or does not load.
        /// </summary>
        public static Ped CreatePed(Model model, Vector3 position) => new Ped(model, position);

        public static Vehicle CreateVehicle(Model model, Vector3 position) => new Vehicle(model, position);

        /// <summary>
        /// The rotation and field of view are ignored; only the position is kept.
        /// </summary>
        public static Camera CreateCamera(Vector3 position, Vector3 rotation, float fov)
        {
            var camera = new Camera(position);
            Cameras.Add(camera);
            return camera;
        }

        public static Blip CreateBlip(Vector3 position)
        {
            var blip = new Blip(position, null);
            Blips.Add(blip);
            return blip;
        }

        public static Camera RenderingCamera { get; set; }

        public static void DestroyAllCameras() => Cameras.Clear();

        public static float GetDistance(Vector3 a, Vector3 b)
        {
            float x = a.X - b.X, y = a.Y - b.Y, z = a.Z - b.Z;
            return (float)System.Math.Sqrt(x * x + y * y + z * z);
        }

        /// <summary>
        /// Always the flat ground height, wherever the point is; the game gives the height of the
        /// ground under it.
        /// </summary>
        public static float GetGroundHeight(Vector3 position) => Ground;

        /// <summary>The peds within the radius, nearest first, the ped itself left out, the dead ones kept.</summary>
        public static Ped[] GetNearbyPeds(Ped ped, float radius) => Entities.OfType<Ped>()
            .Where(p => p != ped && GetDistance(p.Position, ped.Position) <= radius)
            .OrderBy(p => GetDistance(p.Position, ped.Position)).ToArray();

        /// <summary>
        /// Keeps X and Y and drops the point to the ground; the game moves it to the nearest
        /// street.
        /// </summary>
        public static Vector3 GetNextPositionOnStreet(Vector3 position) => new Vector3(position.X, position.Y, Ground);

        /// <summary>
        /// Only the type, position and colour name are recorded; direction, rotation and scale are
        /// ignored.
        /// </summary>
        public static void DrawMarker(MarkerType type, Vector3 position, Vector3 direction, Vector3 rotation, Vector3 scale, Color color)
            => Markers.Add($"{type} at {position}, {color.Name}");

        public static void DrawSpotLight(Vector3 position, Vector3 direction, Color color, float distance, float brightness, float roundness, float radius, float falloff)
            => Markers.Add($"spot light at {position}");

        public static void SetRelationshipBetweenGroups(Relationship relationship, int group1, int group2)
            => Relationships[(group1, group2)] = relationship;

        internal static Relationship GetRelationship(int group1, int group2)
            => Relationships.TryGetValue((group1, group2), out var relationship) ? relationship : Relationship.Neutral;
    }

    public static class Game
    {
        public static Player Player => World.Player;

        /// <summary>
        /// The input group index is ignored here.
        /// </summary>
        public static bool IsControlJustPressed(int index, Control control) => Host.JustPressed.Contains(control);

        public static void PlaySound(string soundFile, string soundSet) => Host.Show($"Sound: {soundFile} ({soundSet})");

        public static void FadeScreenOut(int time) => Host.Show($"Screen fades out ({time} ms)");

        public static void FadeScreenIn(int time) => Host.Show($"Screen fades in ({time} ms)");
    }

    public static class UI
    {
        public static void Notify(string message) => Host.Show("Notification: " + message);
    }

    public sealed class Player
    {
        internal Player(Ped character) { Character = character; }

        public Ped Character { get; }

        public bool IsDead => Character.IsDead;

        public bool IsAiming => AimedAt != null;

        internal Ped AimedAt;
    }

    public struct Model
    {
        public Model(int hash) { Hash = hash; }

        public Model(string name) : this(World.HashOf(name)) { }

        public int Hash { get; }

        /// <summary>
        /// Always true at once, and the timeout is ignored; in the game a model can fail to load
        /// within the timeout, and then this gives false.
        /// </summary>
        public bool Request(int timeout)
        {
            World.LoadedModels.Add(Hash);
            return true;
        }

        public static implicit operator Model(string name) => new Model(name);

        public static implicit operator Model(PedHash hash) => new Model((int)hash);

        public static implicit operator Model(VehicleHash hash) => new Model((int)hash);

        public override string ToString() => World.NameOf(Hash);
    }

    public abstract class Entity
    {
        Blip blip;

        internal Entity() { }

        internal Entity(Model model, Vector3 position)
        {
            Handle = ++World.NextHandle;
            Model = model;
            Position = position;
            World.Entities.Add(this);
        }

        public int Handle { get; }

        public Model Model { get; internal set; }

        public Vector3 Position { get; set; }

        public float Heading { get; set; }

        /// <summary>
        /// Always straight up; the game's follows the entity's rotation.
        /// </summary>
        public Vector3 UpVector => new Vector3(0, 0, 1);

        public bool IsPersistent { get; set; }

        internal int Health = 200;

        public bool IsDead => Health <= 0;

        public bool IsAlive => !IsDead;

        public bool Exists() => World.Entities.Contains(this);

        public static bool Exists(Entity entity) => entity != null && entity.Exists();

        /// <summary>The entity's blip; one that is no blip when it has none, as the game hands back.</summary>
        public Blip CurrentBlip => blip != null && blip.Exists() ? blip : new Blip(Position, null);

        public Blip AddBlip()
        {
            blip = new Blip(Position, this);
            World.Blips.Add(blip);
            return blip;
        }

        public void Delete()
        {
            CurrentBlip.Remove();
            World.Entities.Remove(this);
        }

        public void MarkAsNoLongerNeeded() => IsPersistent = false;
    }

    public sealed class Ped : Entity
    {
        internal Ped() { }

        internal Ped(Model model, Vector3 position) : base(model, position)
        {
            Weapons = new WeaponCollection();
            Task = new Tasks(this);
            RelationshipGroup = World.HashOf("CIVMALE");
        }

        public int RelationshipGroup { get; set; }

        public bool AlwaysKeepTask { get; set; }

        /// <summary>
        /// True for any existing ped, whatever its model; the game's check is false for animals.
        /// </summary>
        public bool IsHuman => Exists();

        public Vehicle CurrentVehicle { get; internal set; }

        public WeaponCollection Weapons { get; }

        public Tasks Task { get; }

        // What the natives and tasks set, read back by them and printed by the host.
        internal int Number;
        internal VehicleSeat Seat;
        internal string Activity, Scenario, Anim;
        internal Ped CombatTarget;
        internal int Group, WeaponAnimation;
        internal readonly HashSet<int> CombatAttributes = new HashSet<int>();
        internal readonly int[,] Components = new int[12, 2];
        internal readonly SortedDictionary<int, (int Drawable, int Texture)> Props = new SortedDictionary<int, (int, int)>();
        internal bool Speaking;

        internal void ClearTasks()
        {
            Activity = Scenario = Anim = null;
            CombatTarget = null;
        }
    }

    public sealed class Vehicle : Entity
    {
        internal Vehicle(Model model, Vector3 position) : base(model, position) { }

        public Ped CreatePedOnSeat(VehicleSeat seat, Model model)
            => new Ped(model, Position) { CurrentVehicle = this, Seat = seat };
    }

    public sealed class Blip
    {
        internal Blip(Vector3 position, Entity entity) { Position = position; Entity = entity; }

        internal readonly Vector3 Position;
        internal readonly Entity Entity;
        internal string Name;

        public bool IsShortRange { get; set; }

        public BlipSprite Sprite { get; set; }

        public bool IsFriendly { get; set; }

        public float Scale { get; set; } = 1f;

        public bool Exists() => World.Blips.Contains(this);

        public void Remove() => World.Blips.Remove(this);
    }

    public sealed class Camera
    {
        internal Camera(Vector3 position) { Position = position; }

        internal readonly Vector3 Position;
        internal Entity Target;
        internal string Shaking;

        public void PointAt(Entity target) => Target = target;

        public void Shake(CameraShake shakeType, float amplitude) => Shaking = FormattableString.Invariant($"{shakeType} {amplitude}");
    }

    public sealed class Weapon
    {
        internal Weapon(WeaponHash hash) { Hash = hash; }

        public WeaponHash Hash { get; }
    }

    public sealed class WeaponCollection
    {
        internal readonly List<WeaponHash> Owned = new List<WeaponHash> { WeaponHash.Unarmed };
        internal WeaponHash InHand = WeaponHash.Unarmed;

        public Weapon Current => new Weapon(InHand);

        /// <summary>
        /// Ammo and the loaded flag are not kept; only ownership and the weapon in hand change.
        /// </summary>
        public void Give(WeaponHash hash, int ammoCount, bool equipNow, bool isAmmoLoaded)
        {
            if (!Owned.Contains(hash)) Owned.Add(hash);
            if (equipNow) InHand = hash;
        }

        public void RemoveAll()
        {
            Owned.RemoveAll(hash => hash != WeaponHash.Unarmed);
            InHand = WeaponHash.Unarmed;
        }
    }

    public sealed class Tasks
    {
        readonly Ped ped;

        internal Tasks(Ped ped) { this.ped = ped; }

        void Start(string activity, Ped combatTarget = null)
        {
            ped.ClearTasks();
            ped.Activity = activity;
            ped.CombatTarget = combatTarget;
        }

        /// <summary>
        /// The duration is ignored, and the task lasts until another replaces it or it is cleared.
        /// </summary>
        public void AimAt(Entity target, int duration) => Start("aim at " + Host.Label(target));

        public void ClearAll() => ped.ClearTasks();

        public void ClearAllImmediately() => ped.ClearTasks();

        /// <summary>
        /// No ped or vehicle moves: the task only records the activity for the state printout.
        /// </summary>
        public void DriveTo(Vehicle vehicle, Vector3 position, float radius, float speed, int drivingStyle)
            => Start($"drive {Host.Label(vehicle)} to {position}");

        public void FightAgainstHatedTargets(float radius) => Start("fight hated targets");

        public void FleeFrom(Ped ped) => Start("flee from " + Host.Label(ped));

        public void WanderAround() => Start("wander around");

        internal void FightAgainst(Ped target) => Start("fight " + Host.Label(target), target);
    }
}
