// Stand-in for the Unity engine, not Unity: vectors, rotations, colours and number helpers with Unity's
// conventions (left-handed, degrees, Euler turns about Z, then X, then Y). System.Numerics does the work.
using System;
using Sys = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2})", x, y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		internal Sys.Vector3 Num { get { return new Sys.Vector3(x, y, z); } }
		internal static Vector3 From(Sys.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

		public float magnitude { get { return Num.Length(); } }
		public float sqrMagnitude { get { return Num.LengthSquared(); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this / magnitude : zero; } }

		public static float Dot(Vector3 a, Vector3 b) { return Sys.Vector3.Dot(a.Num, b.Num); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		// Turns a toward b through the angle between them, its length going linearly from a's to b's.
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			float angle = MathF.Acos(Mathf.Clamp(Dot(a.normalized, b.normalized), -1f, 1f));
			if (angle < 1e-4f || MathF.PI - angle < 1e-4f)
				return a + (b - a) * t;
			Vector3 direction = (a.normalized * MathF.Sin((1f - t) * angle) + b.normalized * MathF.Sin(t * angle)) / MathF.Sin(angle);
			return direction * Mathf.Lerp(a.magnitude, b.magnitude, t);
		}

		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector4
	{
		public static Vector4 zero { get { return new Vector4(); } }
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		Quaternion(Sys.Quaternion q)
		{
			x = q.X;
			y = q.Y;
			z = q.Z;
			w = q.W;
		}

		Sys.Quaternion Num { get { return new Sys.Quaternion(x, y, z, w); } }

		public static Quaternion identity { get { return new Quaternion(Sys.Quaternion.Identity); } }

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion(Sys.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		}

		public static Quaternion Euler(Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		// The rotation whose forward is along forward and whose up leans toward up.
		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			// A zero forward gives NaN here; Unity logs a message and returns identity.
			Sys.Vector3 f = Sys.Vector3.Normalize(forward.Num);
			Sys.Vector3 r = Sys.Vector3.Cross(up.Num, f);
			if (r.LengthSquared() < 1e-10f)
				r = Sys.Vector3.Cross(Math.Abs(f.Y) < 0.9f ? Sys.Vector3.UnitY : Sys.Vector3.UnitX, f);
			r = Sys.Vector3.Normalize(r);
			Sys.Vector3 u = Sys.Vector3.Cross(f, r);
			Sys.Matrix4x4 m = new Sys.Matrix4x4(r.X, r.Y, r.Z, 0f, u.X, u.Y, u.Z, 0f, f.X, f.Y, f.Z, 0f, 0f, 0f, 0f, 1f);
			return new Quaternion(Sys.Quaternion.CreateFromRotationMatrix(m));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion(Sys.Quaternion.Slerp(a.Num, b.Num, Mathf.Clamp01(t)));
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion(Sys.Quaternion.Lerp(a.Num, b.Num, Mathf.Clamp01(t)));
		}

		public static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(Sys.Quaternion.Inverse(q.Num));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.Num * b.Num);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			return Vector3.From(Sys.Vector3.Transform(v.Num, q.Num));
		}

		// Angles in 0..360 that Euler turns back into this rotation.
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward;
				Vector3 r = this * Vector3.right;
				Vector3 u = this * Vector3.up;
				float pitch = MathF.Asin(Mathf.Clamp(-f.y, -1f, 1f));
				return new Vector3(Wrap(pitch), Wrap(MathF.Atan2(f.x, f.z)), Wrap(MathF.Atan2(r.y, u.y)));
			}
		}

		static float Wrap(float radians)
		{
			return (radians * Mathf.Rad2Deg % 360f + 360f) % 360f;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180f;
		public const float Rad2Deg = 180f / MathF.PI;

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Atan2(float y, float x) { return MathF.Atan2(y, x); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float InverseLerp(float a, float b, float value) { return a == b ? 0f : Clamp01((value - a) / (b - a)); }

		// The shortest turn from current to target, in -180..180 degrees.
		public static float DeltaAngle(float current, float target)
		{
			float delta = (target - current) % 360f;
			if (delta > 180f)
				delta -= 360f;
			if (delta < -180f)
				delta += 360f;
			return delta;
		}

		// A critically damped spring toward target over Time.deltaTime, reaching it in about smoothTime.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			// Unity's SmoothDamp approximates this exponential with a polynomial, clamps by
			// maxSpeed and stops on overshooting target; this uses the exact exponential with
			// neither check, so results can differ slightly.
			float omega = 2f / Math.Max(0.0001f, smoothTime);
			float dt = Time.deltaTime;
			float offset = current - target;
			float decay = MathF.Exp(-omega * dt);
			float drift = (currentVelocity + omega * offset) * dt;
			currentVelocity = (currentVelocity - omega * drift) * decay;
			return target + (offset + drift) * decay;
		}
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		// The maximum is left out.
		public static int Range(int min, int max)
		{
			return source.Next(min, max);
		}

		// The maximum is included.
		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)(source.Next(0, (1 << 24) + 1) / (double)(1 << 24));
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public static Color black { get { return new Color(0f, 0f, 0f); } }

		public static Color Lerp(Color from, Color to, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}

		public static implicit operator Color32(Color c)
		{
			return new Color32(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a));
		}

		static byte Byte(float f)
		{
			return (byte)Math.Round(Mathf.Clamp01(f) * 255f);
		}
	}

	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color32 Lerp(Color32 from, Color32 to, float t)
		{
			return Color.Lerp(from, to, t);
		}

		public static implicit operator Color(Color32 c)
		{
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	public class AnimationCurve
	{
		readonly Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		// Cubic Hermite between the two keys around time, held at the first and last key's value.
		public float Evaluate(float time)
		{
			if (keys.Length == 0)
				return 0f;
			if (time <= keys[0].time)
				return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				if (time <= keys[i].time)
				{
					Keyframe k0 = keys[i - 1];
					Keyframe k1 = keys[i];
					float span = k1.time - k0.time;
					float s = (time - k0.time) / span;
					float s2 = s * s;
					float s3 = s2 * s;
					return (2f * s3 - 3f * s2 + 1f) * k0.value + (s3 - 2f * s2 + s) * span * k0.outTangent
						+ (3f * s2 - 2f * s3) * k1.value + (s3 - s2) * span * k1.inTangent;
				}
			}
			return keys[keys.Length - 1].value;
		}
	}
}
