// A stand-in for the Unity engine: vectors, rotations and numbers, handed on to System.Numerics.
using System;
using NV = System.Numerics.Vector3;
using NQ = System.Numerics.Quaternion;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(NV v) : this(v.X, v.Y, v.Z) { }
		internal NV N => new NV(x, y, z);

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.N + b.N);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.N - b.N);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.N);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.N * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.N / d);
		// As in the engine, a vector too short to have a direction normalizes to zero.
		public Vector3 normalized => magnitude > 1e-5f ? new Vector3(NV.Normalize(N)) : new Vector3();
		public float magnitude => N.Length();
		public static float Distance(Vector3 a, Vector3 b) => NV.Distance(a.N, b.N);
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(NV.Cross(a.N, b.N));
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(NV.Lerp(a.N, b.N, Mathf.Clamp01(t)));
	}

	/// <summary>Left-handed like the engine: y up, z forward, a positive turn about y takes z towards x.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;
		const float Radians = MathF.PI / 180;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		internal Quaternion(NQ q) : this(q.X, q.Y, q.Z, q.W) { }
		internal NQ N => new NQ(x, y, z, w);

		/// <summary>Turns about z, then x, then y.</summary>
		public static Quaternion Euler(Vector3 e) => new Quaternion(NQ.CreateFromYawPitchRoll(e.y * Radians, e.x * Radians, e.z * Radians));

		public Vector3 eulerAngles
		{
			get
			{
				NQ q = NQ.Normalize(N);
				float pitch = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
				float yaw = MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
				float roll = MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
				return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
			}
		}

		static float Degrees(float r) => (r / Radians + 360) % 360;

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(NQ.Slerp(a.N, b.N, Mathf.Clamp01(t)));
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new Quaternion(NQ.Lerp(a.N, b.N, Mathf.Clamp01(t)));
		public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);

		/// <summary>
		/// A zero forward vector normalizes to NaN here, so the result is NaN; Unity instead logs a
		/// message and returns the identity rotation.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			NV f = NV.Normalize(forward.N), r = NV.Normalize(NV.Cross(up.N, f)), u = NV.Cross(f, r);
			return new Quaternion(NQ.CreateFromRotationMatrix(new System.Numerics.Matrix4x4(
				r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		internal static float Clamp01(float t) => Math.Clamp(t, 0, 1);
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		public static int Range(int min, int max) => source.Next(min, max);
		/// <summary>
		/// NextDouble stays below 1, so this never returns max; Unity's float Range includes max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
	}
}
