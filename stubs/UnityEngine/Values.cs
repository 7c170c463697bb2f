// Stand-in for the Unity engine's value types, written for this game's scripts: vectors,
// rotations, rectangles, Mathf and Random, with only the members that the game calls.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		/// <summary>The angle in degrees between two directions, 0 to 180.</summary>
		public static float Angle(Vector3 from, Vector3 to) {
			double lengths = Math.Sqrt((from.x * from.x + from.y * from.y + from.z * from.z) * (to.x * to.x + to.y * to.y + to.z * to.z));
			if (lengths == 0) {
				return 0;
			}
			double cos = (from.x * to.x + from.y * to.y + from.z * to.z) / lengths;
			return (float)(Math.Acos(Math.Clamp(cos, -1, 1)) * 180 / Math.PI);
		}

		public static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public override string ToString() {
			return FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>Turns z degrees about the z axis, then x about the x axis, then y about the y axis, as the engine does.</summary>
		public static Quaternion Euler(float x, float y, float z) {
			return About(Vector3.up, y) * About(Vector3.right, x) * About(Vector3.forward, z);
		}

		static Quaternion About(Vector3 axis, float degrees) {
			double half = degrees * Math.PI / 360;
			float sin = (float)Math.Sin(half);
			return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			                      a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			                      a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			                      a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 twice = Vector3.Cross(axis, v) * 2;
			return v + twice * q.w + Vector3.Cross(axis, twice);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(float pointX, float pointY) {
			return pointX >= x && pointX < x + width && pointY >= y && pointY < y + height;
		}

		public override string ToString() {
			return FormattableString.Invariant($"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})");
		}
	}

	public static class Mathf {
		public static float Min(float a, float b) { return a < b ? a : b; }

		/// <summary>1 for zero and above, -1 below zero.</summary>
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
	}

	public static class Random {
		static readonly System.Random generator = new System.Random();

		/// <summary>A whole number from min up to max, max excluded; min when max is min.</summary>
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}
}
