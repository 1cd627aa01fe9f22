// Stand-in for the Unity engine's maths types (not available here), with Unity's meaning, written
// from what src/ calls.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		/// <summary>Moves at most maxDistanceDelta toward target; a negative step moves away from it.</summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target - current;
			float distance = (float)System.Math.Sqrt(toTarget.x * toTarget.x + toTarget.y * toTarget.y + toTarget.z * toTarget.z);
			if (distance == 0 || (maxDistanceDelta >= 0 && distance <= maxDistanceDelta)) return target;
			return current + toTarget * (maxDistanceDelta / distance);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1);
		public static Color red => new Color(1, 0, 0);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 size => new Vector2(width, height);
	}

	public static class Mathf
	{
		public static float PingPong(float t, float length) => length - System.Math.Abs(Repeat(t, length * 2) - length);
		static float Repeat(float t, float length) => t - (float)System.Math.Floor(t / length) * length;
		public static int Min(int a, int b) => System.Math.Min(a, b);
		public static float Min(float a, float b) => System.Math.Min(a, b);
		public static float Max(float a, float b) => System.Math.Max(a, b);
		public static float Abs(float f) => System.Math.Abs(f);

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			if (System.Math.Abs(target - current) <= maxDelta) return target;
			// System.Math.Sign(0) is 0, so with a negative maxDelta and current equal to target
			// this returns current; Unity's Mathf.Sign gives 1 there and moves by maxDelta.
			return current + System.Math.Sign(target - current) * maxDelta;
		}
	}

	/// <summary>Ints leave out the top, floats include it. InitState makes a run repeatable.</summary>
	public static class Random
	{
		static System.Random generator = new System.Random();

		/// <summary>
		/// The seed feeds System.Random, so a run repeats within this stub but gives other numbers
		/// than Unity, whose generator differs, for the same seed.
		/// </summary>
		public static void InitState(int seed) => generator = new System.Random(seed);
		public static int Range(int min, int max) => generator.Next(min, max);
		public static float Range(float min, float max) => min + (max - min) * generator.Next((1 << 24) + 1) / (1 << 24);
	}

	/// <summary>Simulated time, advanced by EngineLoop; inside FixedUpdate deltaTime is fixedDeltaTime.</summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
	}
}
