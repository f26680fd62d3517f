/*
 * Stores an angle in one byte, where 256 steps make a full turn, so each step is 360/256 = 1.40625
 * degrees. Radians and degrees are rounded to the nearest step on the way in. On the way out the
 * byte is read as signed, giving -128..127 steps, which is -180 up to just under 180 degrees.
 * Addition, subtraction and multiplication wrap modulo 256 through byte casts, so results stay on
 * the circle. Vector conversions go through SinCosTableF, with x negated on both the way in and
 * the way out. Serialization writes only the single byte.
 */
using System;

namespace GeneratedCommon
{
	using CommonTypes;
	using WelneLio;
	using Perf.Serialization;

	namespace CommonTypes
	{
		public partial struct ByteAngle : ITypeAlias<byte>, ITypeAlias, IEquatable<ByteAngle> // Generated: Alias
		{
			private readonly byte _value;

			public override string ToString()
			{
				// Shows the raw byte and the signed degree value, so 192 prints as "192 (-90)".
				return $"{_value} ({Degree})";
			}

			private const float valuePerRadian = 256f / (2f * (float)Math.PI);
			private const float valuePerDegree = 256f / 360f;

			private static byte ConvertFromRadian(float radian)
			{
				// Scales to steps, rounds, then narrows through int so negative or large inputs
				// wrap in the default unchecked context: pi/2 gives 64, and -pi/2 gives -64, which
				// becomes 192. Math.Round rounds halves to even.
				return (byte)(int)Math.Round(radian * valuePerRadian);
			}

			private static byte ConvertFromDegree(float degree)
			{
				// 90 degrees gives 64, 1 degree gives 0.711 and rounds to 1, and -90 gives -64,
				// which wraps to 192.
				return (byte)(int)Math.Round(degree * valuePerDegree);
			}

			public static ByteAngle FromRadian(float radian)
			{
				return new ByteAngle(ConvertFromRadian(radian));
			}

			public static ByteAngle FromDegree(float degree)
			{
				return new ByteAngle(ConvertFromDegree(degree));
			}

			public float Radian
			{
				// The sbyte cast makes 128..255 negative, so 192 reads as -64 steps, which is
				// -pi/2, and 128 reads as -pi.
				get => (sbyte)_value * (2f * (float)Math.PI / 256f);
			}

			public float Degree
			{
				// The sbyte cast makes 200 read as -56 steps, which is -78.75 degrees.
				get => (sbyte)_value * (360f / 256f);
			}

			public static ByteAngle operator +(ByteAngle x, ByteAngle y)
			{
				// Wraps around the circle: 200 + 100 = 300, which is stored as 44.
				return new ByteAngle((byte)(x._value + y._value));
			}

			public static ByteAngle operator -(ByteAngle x, ByteAngle y)
			{
				// 10 - 20 = -10, which is stored as 246 and reads as -14.0625 degrees.
				return new ByteAngle((byte)(x._value - y._value));
			}

			public static ByteAngle operator *(int a, ByteAngle x)
			{
				// The product is taken in int and then wrapped, so 3 * 100 = 300 is stored as 44.
				return new ByteAngle((byte)(a * x._value));
			}

			public static ByteAngle operator *(ByteAngle x, int a)
			{
				return new ByteAngle((byte)(a * x._value));
			}

			public static ByteAngle operator /(ByteAngle x, int a)
			{
				// Divides the unsigned byte, not the signed angle, so 200 (-78.75 degrees) / 2
				// gives 100 (140.625 degrees). A zero divisor throws DivideByZeroException.
				return new ByteAngle((byte)(x._value / a));
			}

			private static float CounterclockwiseRadianFromUp(float x, float y)
			{
				// Passes the x component negated, with y second, to the lookup table's Atan2.
				return SinCosTableF.Atan2(-x, y);
			}

			public static ByteAngle FromVector(Vector v)
			{
				return ByteAngle.FromRadian(ByteAngle.CounterclockwiseRadianFromUp(v.X, v.Y));
			}

			public static ByteAngle FromVector(float x, float y)
			{
				return ByteAngle.FromRadian(ByteAngle.CounterclockwiseRadianFromUp(x, y));
			}

			public Vector DirectionVector
			{
				get
				{
					// Hands the raw byte to the table's own angle type, so no radian conversion or
					// rounding takes place here.
					var angle = new SinCosTableF.Angle(_value);
					float x, y;
					SinCosTableF.SinCos(angle, out x, out y);
					// Negates the first output, which matches the negated x used in FromVector.
					return new Vector(-x, y);
				}
			}

			public byte Value { get => _value; }
			object ITypeAlias.Value { get => _value; }
			public ByteAngle(byte value) { _value = value; }
			public static explicit operator byte (ByteAngle x) => x._value;
			public static explicit operator ByteAngle(byte x) => new ByteAngle(x);
			public static bool operator ==(ByteAngle x, ByteAngle y) => x._value == y._value;
			public static bool operator !=(ByteAngle x, ByteAngle y) => x._value != y._value;

			public bool Equals(ByteAngle other)
			{
				return _value.Equals(other._value);
			}

			public override bool Equals(object obj)
			{
				return obj is ByteAngle x && _value.Equals(x._value);
			}

			public override int GetHashCode()
			{
				return _value.GetHashCode();
			}

		}
	}

	namespace CommonTypes
	{
		public partial struct ByteAngle : ISerializable      // Generated: Serializable
		{
			/// <summary>
			/// Always 0; there are no variants to tell apart.
			/// </summary>
			public int Discriminator { get => 0; }

			public void Serialize(ref Formatter f, Indexes i = default)
				=> f.Write(ref this.ValueRef(), i);

			public void Deserialize(ref Parser p, Indexes i = default)
				=> p.Read(ref this.ValueRef(), i);
		}
	}

	namespace CommonTypes
	{
		public partial struct ByteAngle      // Generated: Serializable.Shape
		{
			public partial struct Shapes : SActivator<ByteAngle>, SRead<ByteAngle>, SWrite<ByteAngle>
			{
				/// <summary>
				/// Ignores the discriminator and returns the zero angle.
				/// </summary>
				public ByteAngle CreateInstance(int discriminator)
				{
					return default;
				}

				public void Write(ref Formatter f, ref ByteAngle x, Indexes i = default)
					=> f.Write(ref x.ValueRef(), i);
				/// <summary>
				/// Reads into a local byte and then wraps it. If the parser leaves y untouched, x
				/// becomes the zero angle. The parser's result is passed back either way.
				/// </summary>
				public bool Read(ref Parser p, ref ByteAngle x, Indexes i = default)
				{
					byte y = default;
					var r = p.Read(ref y, i);
					x = (ByteAngle)y;
					return r;
				}
			}
		}
	}
}
