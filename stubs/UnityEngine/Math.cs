// Stand-in for the engine's math types (not the engine itself): only what the game's scripts use.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 back => new Vector3(0, 0, -1);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public static class Mathf
	{
		public static float Min(float a, float b) => System.Math.Min(a, b);
		public static int Min(int a, int b) => System.Math.Min(a, b);
		public static float Max(float a, float b) => System.Math.Max(a, b);
		/// <summary>
		/// Throws, as System.Math.Clamp does, when min is above max; Unity's Clamp makes no such
		/// check.
		/// </summary>
		public static float Clamp(float value, float min, float max) => System.Math.Clamp(value, min, max);
		public static int Clamp(int value, int min, int max) => System.Math.Clamp(value, min, max);
		public static int Abs(int value) => System.Math.Abs(value);
		public static float Sin(float f) => (float)System.Math.Sin(f);
	}

	/// <summary>Seedable, so a run or a test can repeat its rolls.</summary>
	public static class Random
	{
		private static System.Random random = new System.Random();

		public static void InitState(int seed) => random = new System.Random(seed);

		/// <summary>
		/// Always below 1 here, while Unity's value can also be exactly 1.
		/// </summary>
		public static float value => (float)random.NextDouble();

		public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;

		/// <summary>
		/// Never gives max here, unlike Unity, whose float Range includes max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}
}
