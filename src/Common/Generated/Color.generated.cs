/*
 * Holds a mutable ARGB color whose alpha is nullable, so "no alpha" is kept apart from alpha 0. A
 * static constructor registers its four fields with TypeRepository as a, r, g, b at indexes 0 to
 * 3. The index-based accessors use those same indexes to get and set fields as objects or as
 * Serialization.Number. Serialize and Deserialize handle the fields in the fixed order A, R, G, B
 * and must keep that order in step. Shapes serializes through the formatter's WriteStruct and
 * ReadStruct.
 */
using System;

namespace GeneratedCommon
{
	using CommonTypes;
	using Perf.Serialization;
	using Reflection;

	namespace CommonTypes
	{
		public partial struct Color : IRecordAccessor, IRecordNumberAccessor      // Generated: DataStructure
		{
			public override string ToString()
			{
				// String.Format prints a null A as empty text, giving "A=, R=255, G=0, B=0".
				return String.Format("A={0}, R={1}, G={2}, B={3}", A, R, G, B);
			}

			private byte? _A;

			public byte? A
			{
				get => _A;
				set => _A = value;
			}

			private byte _R;

			public byte R
			{
				get => _R;
				set => _R = value;
			}

			private byte _G;

			public byte G
			{
				get => _G;
				set => _G = value;
			}

			private byte _B;

			public byte B
			{
				get => _B;
				set => _B = value;
			}

			/// <summary>
			/// With every argument omitted, the result is the same as default(Color): A is null and
			/// R, G and B are 0.
			/// </summary>
			public Color(
			  byte? a = null,
			  byte r = 0,
			  byte g = 0,
			  byte b = 0) // Generated: DataStructure.Constructor
			{
				_A = a;
				_R = r;
				_G = g;
				_B = b;
			}

			static Color() // Generated: DataStructure.StaticConstructor
			{
				// Runs before the first explicit construction or static member access. Any field
				// change must update these entries, the accessor switches and both serialization
				// methods together.
				TypeRepository.Register(
				  typeof(Color),
				  new ComplexTypeInfo(
					typeof(Color),
					new RecordFieldInfo[]
					{
					  new RecordFieldInfo(
						typeof(byte?),
						"a",
						0,
						true),
					  new RecordFieldInfo(
						typeof(byte),
						"r",
						1,
						true),
					  new RecordFieldInfo(
						typeof(byte),
						"g",
						2,
						true),
					  new RecordFieldInfo(
						typeof(byte),
						"b",
						3,
						true)
					},
					-1029929315,
					() => new Color(), 
					default));
			}

			/// <summary>
			/// An index outside 0 to 3 returns null instead of throwing. Case 0 boxes the nullable
			/// A, so a missing alpha comes back as null.
			/// </summary>
			object IRecordAccessor.Get(int index)
			{
				switch (index)
				{
					case 0: return A;
					case 1: return R;
					case 2: return G;
					case 3: return B;
					default: return default;
				}
			}

			Serialization.Number IRecordNumberAccessor.GetNumber(int index)
			{
				// An unknown index returns a default Number.
				switch (index)
				{
					case 0: return A;
					case 1: return R;
					case 2: return G;
					case 3: return B;
					default: return default;
				}
			}

			/// <summary>
			/// These casts are unboxing conversions: the value must be a boxed byte, or null for A.
			/// A boxed int throws InvalidCastException, and null for R, G or B throws
			/// NullReferenceException. An unknown index is silently ignored.
			/// </summary>
			void IRecordAccessor.Set(int index, object value)
			{
				switch (index)
				{
					case 0: A = (byte?)value; break;
					case 1: R = (byte)value; break;
					case 2: G = (byte)value; break;
					case 3: B = (byte)value; break;
				}
			}

			/// <summary>
			/// Relies on explicit conversions from Number to byte? and byte. An unknown index
			/// changes nothing.
			/// </summary>
			void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
			{
				switch (index)
				{
					case 0: A = (byte?)value; break;
					case 1: R = (byte)value; break;
					case 2: G = (byte)value; break;
					case 3: B = (byte)value; break;
				}
			}
		}
	}

	namespace CommonTypes
	{
		public partial struct Color : ISerializable      // Generated: Serializable
		{
			int ISerializable.Discriminator { get => 0; }

			public void Serialize(ref Formatter f, Indexes i = default)
			{
				// The write order here defines the wire layout and must match the read order in
				// Deserialize.
				f.Write(ref _A); // Generated: Serializable.Write(ref f, ref _X)
				f.Write(ref _R); // Generated: Serializable.Write(ref f, ref _X)
				f.Write(ref _G); // Generated: Serializable.Write(ref f, ref _X)
				f.Write(ref _B); // Generated: Serializable.Write(ref f, ref _X)
			}

			public void Deserialize(ref Parser p, Indexes i = default)
			{
				p.Read(ref _A); // Generated: Serializable.Read(ref p, ref _X)
				p.Read(ref _R); // Generated: Serializable.Read(ref p, ref _X)
				p.Read(ref _G); // Generated: Serializable.Read(ref p, ref _X)
				p.Read(ref _B); // Generated: Serializable.Read(ref p, ref _X)
			}
		}
	}

	namespace CommonTypes
	{
		public partial struct Color
		{
			/// <summary>
			/// Exposes a boxed default Shapes for callers that create instances through IActivator.
			/// </summary>
			public static IActivator Activator => default(Shapes);

			public partial struct Shapes
				: SActivator<Color>, SRead<Color>, SWrite<Color>, IActivator
			{
				/// <summary>
				/// Returns default(Color), with a null A, whatever discriminator is passed.
				/// </summary>
				public Color CreateInstance(int discriminator)
				{
					return default;
				}

				object IActivator.CreateInstance(int discriminator)
				{
					return CreateInstance(discriminator);
				}

				public void Write(ref Formatter f, ref Color x, Indexes i = default)
					=> f.WriteStruct(ref x, i);

				/// <summary>
				/// ReadStruct is given Shapes as its type argument.
				/// </summary>
				public bool Read(ref Parser p, ref Color x, Indexes i = default)
					=> p.ReadStruct<Color, Shapes>(ref x, i);
			}
		}
	}
}
