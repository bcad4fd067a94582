// Stand-in for the Unity engine's value types, with their real arithmetic (through System.Numerics).
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)System.Math.Sqrt(sqrMagnitude); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3(); } }

		public static float SqrMagnitude(Vector3 v) { return v.sqrMagnitude; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		/// <summary>
		/// Up to two decimals with trailing zeros dropped, where Unity prints exactly one decimal.
		/// </summary>
		public override string ToString() { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }

		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		// The rotation whose z axis is forward and whose y axis leans to upwards.
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			var z = forward.normalized;
			var x = Vector3.Cross(upwards, z).normalized;
			var y = Vector3.Cross(z, x);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
				x.x, x.y, x.z, 0, y.x, y.y, y.z, 0, z.x, z.y, z.z, 0, 0, 0, 0, 1)));
		}

		// Degrees, applied z, then x, then y.
		public static Quaternion Euler(Vector3 e)
		{
			const float rad = (float)(System.Math.PI / 180);
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(e.y * rad, e.x * rad, e.z * rad));
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), new N.Quaternion(q.x, q.y, q.z, q.w));
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		/// <summary>
		/// Up to two decimals with trailing zeros dropped, where Unity prints three.
		/// </summary>
		public override string ToString() { return $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})"; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public override string ToString() { return $"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})"; }
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}

	public struct Resolution
	{
		public int width, height, refreshRate;
	}
}
