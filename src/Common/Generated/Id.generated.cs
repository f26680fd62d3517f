/*
 * Wraps an int id, with TAssociated serving only as a type tag. Ids for different associated types
 * therefore cannot be compared or mixed without going through the raw int. The struct supports
 * offset arithmetic, converts to an Identity for inventory lookups, and takes its equality and
 * hashing from the int. It is serialized as a single int, read through a local and then wrapped.
 */
using System;

namespace GeneratedCommon
{
	using CommonTypes;
	using WelneLio.Inventories;
	using Perf.Serialization;

	namespace CommonTypes
	{
		public partial struct Id<TAssociated> : ITypeAlias<int>, ITypeAlias, IEquatable<Id<TAssociated>>, IIdentifiable				// Generated: Alias<,>
		{
			private readonly int _value;

			public override string ToString()
			{
				return _value.ToString();
			}

			/// <summary>
			/// Gives the same Identity as the IIdentifiable.Id property below.
			/// </summary>
			public Identity ToIdentity()
			{
				return new Identity(_value);
			}

			/// <summary>
			/// Arithmetic is plain int math, so int.MaxValue + 1 wraps to int.MinValue in the
			/// default unchecked context.
			/// </summary>
			public static Id<TAssociated> operator +(Id<TAssociated> id, int x) => new Id<TAssociated>(id.Value + x);
			public static Id<TAssociated> operator -(Id<TAssociated> id, int x) => new Id<TAssociated>(id.Value - x);
			/// <summary>
			/// Returns a new value, since the struct is immutable; id++ reassigns the variable.
			/// </summary>
			public static Id<TAssociated> operator ++(Id<TAssociated> id) => id + 1;
			public static Id<TAssociated> operator --(Id<TAssociated> id) => id - 1;
			public int Value { get => _value; }
			object ITypeAlias.Value { get => _value; }
			public Id(int value) { _value = value; }
			public static explicit operator int(Id<TAssociated> x) => x._value;
			public static explicit operator Id<TAssociated>(int x) => new Id<TAssociated>(x);
			/// <summary>
			/// Compares only the int; TAssociated already blocks comparing different id types at
			/// compile time.
			/// </summary>
			public static bool operator ==(Id<TAssociated> x, Id<TAssociated> y) => x._value == y._value;
			public static bool operator !=(Id<TAssociated> x, Id<TAssociated> y) => x._value != y._value;

			public bool Equals(Id<TAssociated> other)
			{
				return _value.Equals(other._value);
			}

			public override bool Equals(object obj)
			{
				return obj is Id<TAssociated> x && _value.Equals(x._value);
			}

			public override int GetHashCode()
			{
				return _value.GetHashCode();
			}

			Identity IIdentifiable.Id
			{
				get { return new Identity(Value); }
			}
		}
	}

	namespace CommonTypes
	{
		public partial struct Id<TAssociated> : ISerializable      // Generated: Serializable
		{
			/// <summary>
			/// Always 0; there are no variants.
			/// </summary>
			public int Discriminator { get => 0; }

			public void Serialize(ref Formatter f, Indexes i = default)
				=> f.Write(ref this.ValueRef<TAssociated>(), i);

			public void Deserialize(ref Parser p, Indexes i = default)
				=> p.Read(ref this.ValueRef<TAssociated>(), i);
		}
	}

	namespace CommonTypes
	{
		public partial struct Id<TAssociated>      // Generated: Serializable.Shape
		{
			public partial struct Shapes : SActivator<Id<TAssociated>>, SRead<Id<TAssociated>>, SWrite<Id<TAssociated>>
			{
				/// <summary>
				/// Returns id 0 whatever discriminator is passed.
				/// </summary>
				public Id<TAssociated> CreateInstance(int discriminator)
				{
					return default;
				}

				public void Write(ref Formatter f, ref Id<TAssociated> x, Indexes i = default)
					=> f.Write(ref x.ValueRef<TAssociated>(), i);
				/// <summary>
				/// Reads into a local int and wraps it. If the parser leaves y untouched, x becomes
				/// id 0, and the parser's result is returned either way.
				/// </summary>
				public bool Read(ref Parser p, ref Id<TAssociated> x, Indexes i = default)
				{
					int y = default;
					var r = p.Read(ref y, i);
					x = (Id<TAssociated>)y;
					return r;
				}
			}
		}
	}
}
