// Stand-in for the game's script host (see Host.cs): the vector type of GTA.Math.
using System;

namespace GTA.Math
{
    public struct Vector3
    {
        static readonly Random random = new Random();

        public float X, Y, Z;

        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

        public static Vector3 Zero => new Vector3();

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Vector3 operator *(Vector3 v, float scale) => new Vector3(v.X * scale, v.Y * scale, v.Z * scale);

        /// <summary>A point at this distance from the vector, in a random direction on the level.</summary>
        public Vector3 Around(float distance)
        {
            double angle = random.NextDouble() * 2 * System.Math.PI;
            return this + new Vector3((float)System.Math.Cos(angle), (float)System.Math.Sin(angle), 0) * distance;
        }

        public override string ToString() => FormattableString.Invariant($"({X:0.0}, {Y:0.0}, {Z:0.0})");
    }
}
