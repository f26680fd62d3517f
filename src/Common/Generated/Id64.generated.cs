/*
 * Works like the int-based Id but holds a long. TAssociated only tags the type, and arithmetic,
 * equality and hashing all work on the 64-bit value. It converts to an Identity for inventory
 * lookups. It is serialized as a single long, read through a local and then wrapped.
 */
using System;

namespace GeneratedCommon
{
	using CommonTypes;
	using WelneLio.Inventories;
	using Perf.Serialization;

	namespace CommonTypes
	{
		public partial struct Id64<TAssociated> : ITypeAlias<long>, ITypeAlias, IEquatable<Id64<TAssociated>>, IIdentifiable				// Generated: Alias<,>
		{
			private readonly long _value;

			public override string ToString()
			{
				return _value.ToString();
			}

			public Identity ToIdentity()
			{
				// Builds the Identity from the full long; it matches the IIdentifiable.Id
				// property.
				return new Identity(_value);
			}

			/// <summary>
			/// Offsets are longs, and overflow wraps in the default unchecked context:
			/// long.MaxValue + 1 becomes long.MinValue.
			/// </summary>
			public static Id64<TAssociated> operator +(Id64<TAssociated> id, long x) => new Id64<TAssociated>(id.Value + x);
			public static Id64<TAssociated> operator -(Id64<TAssociated> id, long x) => new Id64<TAssociated>(id.Value - x);
			/// <summary>
			/// Returns a new value; id++ reassigns the variable, since the struct is immutable.
			/// </summary>
			public static Id64<TAssociated> operator ++(Id64<TAssociated> id) => id + 1;
			public static Id64<TAssociated> operator --(Id64<TAssociated> id) => id - 1;
			public long Value { get => _value; }
			object ITypeAlias.Value { get => _value; }
			public Id64(long value) { _value = value; }
			public static explicit operator long(Id64<TAssociated> x) => x._value;
			public static explicit operator Id64<TAssociated>(long x) => new Id64<TAssociated>(x);
			/// <summary>
			/// Compares only the long value.
			/// </summary>
			public static bool operator ==(Id64<TAssociated> x, Id64<TAssociated> y) => x._value == y._value;
			public static bool operator !=(Id64<TAssociated> x, Id64<TAssociated> y) => x._value != y._value;

			public bool Equals(Id64<TAssociated> other)
			{
				return _value.Equals(other._value);
			}

			public override bool Equals(object obj)
			{
				return obj is Id64<TAssociated> x && _value.Equals(x._value);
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
		public partial struct Id64<TAssociated> : ISerializable      // Generated: Serializable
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
		public partial struct Id64<TAssociated>      // Generated: Serializable.Shape
		{
			public partial struct Shapes : SActivator<Id64<TAssociated>>, SRead<Id64<TAssociated>>, SWrite<Id64<TAssociated>>
			{
				/// <summary>
				/// Returns id 0 whatever discriminator is passed.
				/// </summary>
				public Id64<TAssociated> CreateInstance(int discriminator)
				{
					return default;
				}

				public void Write(ref Formatter f, ref Id64<TAssociated> x, Indexes i = default)
					=> f.Write(ref x.ValueRef<TAssociated>(), i);
				/// <summary>
				/// Reads into a local long and wraps it. If the parser leaves y untouched, x
				/// becomes id 0, and the parser's result is returned either way.
				/// </summary>
				public bool Read(ref Parser p, ref Id64<TAssociated> x, Indexes i = default)
				{
					long y = default;
					var r = p.Read(ref y, i);
					x = (Id64<TAssociated>)y;
					return r;
				}
			}
		}
	}
}
